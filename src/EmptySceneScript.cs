/*
 * Loads the MenuSelectTrack scene as soon as this object starts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class EmptySceneScript: MonoBehaviour
{

	public virtual void Start()

	{

		Application.LoadLevel((("MenuSelect")+("Track")));

	}

}

/*
 * Averages the instantaneous frame rate over updateInterval seconds and writes it to the attached
 * GUIText with two decimals. The component disables itself when it has no GUIText.
 */
using UnityEngine;

[System.Serializable]
public class FramesPerSecond : MonoBehaviour
{
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;

	public FramesPerSecond ()
	{
		updateInterval = 0.5f;
	}
	
	public virtual void Start ()
	{
		if(!(guiText != null))
			enabled = false;
		else
			timeleft = updateInterval;
	}
	
	public virtual void Update ()
	{
		timeleft -= Time.deltaTime;
		// Each frame adds timeScale / deltaTime. For example, at timeScale 1 and deltaTime 0.02 it
		// adds 50.
		accum += Time.timeScale / Time.deltaTime;
		frames += 1;
		if(timeleft <= 0)
		{
			guiText.text = string.Empty + (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}

	public virtual void Main ()
	{
	}
}

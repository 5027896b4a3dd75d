/*
 * Plays an engine-sound preview in the menu, driven by a slider. Start, or StartEngine later,
 * calls InitEngineSoundParams. That call reads the sound index from menuEngineSound and sets the
 * event name, rpm range, load range and volume. The engine then starts at the minimum rpm and
 * load. Each frame, doEngineSound turns the slider value into a target rpm, eases rpm and load
 * toward their targets, and passes both to the previewer under the same event name.
 * listEngineVolumes must exist before InitEngineSoundParams runs, because that method indexes it.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EnginePreviewerMenuJS : MonoBehaviour
{
	public MenuEngineSound menuEngineSound;

	public EnginePreviewer engine;

	public string eventName;
	public float targetRpm;
	public float currentRpm;
	public float currentLoad;
	public float rpmSmooth;
	public float loadSmooth;
	public float minRpm;
	public float maxRpm;
	public float minLoad;
	public float maxLoad;
	public int chosenEngineSound;

	public List<float> listEngineVolumes;



	public virtual void Start ()
	{
		rpmSmooth = 0.1f;
		loadSmooth = 0.1f;

		// Indexed by chosenEngineSound, so the four entries line up with sound indices 0 to 3.
		listEngineVolumes = new List<float>(new float[] {
	        0.45f, 0.6f, 0.4f, 0.85f });
	     
		InitEngineSoundParams();		//	For the proper chosen sound

		engine.StartEngine(eventName, minRpm, minLoad);

		currentRpm = minRpm;
	}

	public virtual void InitEngineSoundParams ()
	{		
		// If the index is outside 0 to 3, every field keeps its previous value, and the volume
		// lookup uses the old chosenEngineSound.
		if(menuEngineSound.chosenEngineSound == 0)
		{
			eventName = "2_Stroke_MX";

			chosenEngineSound = 0;
			minRpm = 3500;
			maxRpm = 11000;
			minLoad = 0.25f;
			maxLoad = 1.0f;

		}else if(menuEngineSound.chosenEngineSound == 1)
		{
			eventName = "4stroke_Calvato";

			chosenEngineSound = 1;
			minRpm = 2500;
			maxRpm = 10500;
			minLoad = 0.5f;
			maxLoad = 1.0f;

		}else if(menuEngineSound.chosenEngineSound == 2)
		{
			eventName = "Sportsbike1";
					
			chosenEngineSound = 2;
			minRpm = 2100;
			maxRpm = 14000;
			minLoad = 0.5f;
			maxLoad = 1.0f;

		}else if(menuEngineSound.chosenEngineSound == 3)
		{
			eventName = "Chopper";
			
			chosenEngineSound = 3;
			minRpm = 1000;
			maxRpm = 5000;
			minLoad = 0.5f;
			maxLoad = 1.0f;

		}
		engine.SetVolume(eventName, listEngineVolumes[chosenEngineSound]);
	}
	
	public virtual void Update () 
	{
		doEngineSound();
	}

	public virtual void doEngineSound ()
	{
		// The slider value scales linearly across the range. For example, Chopper (1000 to 5000)
		// at a slider value of 0.5 gives 1000 + 4000 * 0.5 = 3000. The clamp keeps the result
		// inside the range even if the slider goes outside 0 to 1.
		targetRpm = Mathf.Clamp(minRpm + ((maxRpm - minRpm) * menuEngineSound.hSliderValue), minRpm, maxRpm);
		// Closes 10% of the remaining gap each frame, so the approach speed depends on the frame
		// rate.
		currentRpm += (targetRpm - currentRpm) * rpmSmooth;

		// A zero gap gives a load of 0.5. Being 100 rpm below the target gives (1 + 1) * 0.5 =
		// 1.0, and being 100 rpm above it gives 0.
		var loadTarget = ((targetRpm - currentRpm) * 0.01f + 1) * 0.5f;
		currentLoad += (loadTarget - currentLoad) * loadSmooth;
		
		engine.SetRpm(eventName, currentRpm);
		engine.SetLoad(eventName, currentLoad);
	}

	public virtual void StopEngine ()
	{
		engine.StopEngine(eventName);
	}

	public virtual void StartEngine ()
	{
		InitEngineSoundParams();		//	For the proper chosen sound

		engine.StartEngine(eventName, minRpm, minLoad);

		currentRpm = minRpm;

		// Resetting the slider makes the next target equal minRpm, which matches the restarted
		// currentRpm.
		menuEngineSound.hSliderValue = 0;
	}

	public virtual void Main ()
	{
	}
}

/*
 * Heats the engine while touchManager2.btnCorteDeGiroTouched is set and blows it once heat reaches
 * a limit. Start caches the lap and touch managers and the engine's sprite, particle and audio
 * children, and records the sprite's starting color. Each frame, Update raises the heat counter
 * while the flag is held and reddens the sprite once heat passes 30% of the maximum. At the
 * maximum it marks the engine blown, notifies the lap manager, clears the flag, kicks the car
 * upward and fires the explosion. Otherwise heat decays and the color drifts back; bicycles skip
 * all of this.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class EngineExplosion: MonoBehaviour
{
	private LapTimeManagerScript 

	lapTimeManager;

	private TouchManager2Script 

	touchManager2;

	public GameObject engine;


	public SpriteRenderer engineSpriteRend;


	public float engineOrigColorR;

	public float engineOrigColorG;

	public float engineOrigColorB;

	public float engineCurrColorR;

	public float engineCurrColorG;

	public float engineCurrColorB;
	public Transform expl;

	public ParticleRenderer explPR;
	public ParticleEmitter explPE;

	public Transform explSmoke;
	public ParticleRenderer explSmokePR;
	public ParticleEmitter explSmokePE;

	public AudioSource explAS;

	public bool engineHeatStarted;

	/// <summary>
	/// Counts heating frames: it rises by 1 on each held frame and falls by 1 on each cooling
	/// frame, stopping at 0.
	/// </summary>
	public int engineHeatValCurr;

	public int engineHeatValMax;

	public bool engineBlown;

	public virtual void Start()

	{

		lapTimeManager = GameObject.Find("LapTimeManager")

		.GetComponent(typeof(LapTimeManagerScript)) as LapTimeManagerScript;

		touchManager2 = lapTimeManager

		.touchManager2;

		if(lapTimeManager

		.carScript.vehicleType==VehicleType.Bicycle)

		return;

		engine = lapTimeManager

		.carScript.gameObject.transform.Find(("Engine")).gameObject;

		// The engine sprite sits at a different child path for car indices 6, 7 and 22, and for 8;
		// every other car uses the first child directly.
		if(lapTimeManager.chosenCarInd==6||lapTimeManager.chosenCarInd

		==7||lapTimeManager.chosenCarInd==22)

		engineSpriteRend =engine

		.transform.GetChild(0).GetChild(0).GetComponent(

		typeof(SpriteRenderer)) as SpriteRenderer;

		else if(lapTimeManager.chosenCarInd==8)

			engineSpriteRend =engine

		.transform.GetChild(0).GetChild(1).GetComponent(

		typeof(SpriteRenderer))as SpriteRenderer;

		else

			engineSpriteRend = engine

		.transform.GetChild(0).GetComponent(typeof(SpriteRenderer))

		as SpriteRenderer;

		var color = engineSpriteRend

		.color;

		engineOrigColorR=color.r;

		engineOrigColorG=color.g;

		engineOrigColorB=color.b;

		engineCurrColorR=engineOrigColorR;

		engineCurrColorG=engineOrigColorG;

		engineCurrColorB=engineOrigColorB;

		// With 150, tinting starts at heat 45 (0.3 × 150), and the engine blows at 150.
		engineHeatValMax = 150;

		expl = engine

		.transform.GetChild(1);

		explPR = expl

		.GetComponent(typeof(ParticleRenderer))as ParticleRenderer;

		// Puts both particle systems on the Explosion sorting layer so they draw on that layer
		// rather than the default.
		explPR.renderer.sortingLayerName = ("Explosion");

		explPE = expl

		.GetComponent(typeof(ParticleEmitter))as ParticleEmitter;

		explSmoke = engine

		.transform.GetChild(3);

		explSmokePR = explSmoke

		.GetComponent(typeof(ParticleRenderer))as ParticleRenderer;

		explSmokePR.renderer.sortingLayerName = ("Explosion");

		explSmokePE = explSmoke

		.GetComponent(typeof(ParticleEmitter))as ParticleEmitter;

		explAS = engine

		.transform.GetChild(2).GetComponent(typeof(AudioSource))

		as AudioSource;

	}

	public virtual void Update()

	{

		if(lapTimeManager

		.carScript.vehicleType==VehicleType.Bicycle)

		return;

		// Together with the next check, this keeps engineHeatStarted equal to the touch flag each
		// frame.
		if(touchManager2.btnCorteDeGiroTouched

		&&!engineHeatStarted)

		engineHeatStarted=true;

		if(!touchManager2.btnCorteDeGiroTouched

		&&engineHeatStarted)

		engineHeatStarted=false;

		if(engineHeatStarted&&!engineBlown)

		{

			engineHeatValCurr++;

			var heatStep=0.005f;

			if(engineHeatValCurr<engineHeatValMax*0.3f)

			{

			}

			else if(!(engineHeatValCurr<engineHeatValMax*0.3f)&&

			engineHeatValCurr<engineHeatValMax)

			{

				// Each frame from heat 45 to 149 shifts the color 0.005 toward red; over those 105
				// frames that is +0.525 red and −0.525 green and blue in the fields.
				engineCurrColorR+=heatStep;

				engineCurrColorG-=heatStep;

				engineCurrColorB-=heatStep;

			}

			else if(engineHeatValCurr>=engineHeatValMax)

			{

				engineBlown=true;

				lapTimeManager

				.EngineIsBlown();

				// Clearing the flag sends the following frames into the cooling branch.
				touchManager2.

				btnCorteDeGiroTouched =false;

				lapTimeManager

				.carScript.rigidbody

				.AddForce(Vector3.up*2.5f,ForceMode.Impulse);

				// Smoke keeps emitting from here on, while the fire burst is emitted once.
				explSmokePE

				.emit =true;



				explPE.Emit();

				if(touchManager2.sfx)

				explAS.Play();

			}

			engineSpriteRend

			.color = new Color(

			engineCurrColorR,engineCurrColorG,

			engineCurrColorB,1f);

		}

		// Also runs on the frame the engine blows and on every later frame, since engineBlown is
		// not reset here. Each channel steps 0.0075 back toward its original value until it passes
		// it, so it can end up to one step beyond the original.
		if(!engineHeatStarted||engineBlown)

		{

			if(engineHeatValCurr>0)

			engineHeatValCurr--;

			var coolStep = 0.0075f;

			if(!(engineCurrColorR<=engineOrigColorR))

			engineCurrColorR-=coolStep;

			if(!(engineCurrColorG>=engineOrigColorG))

			engineCurrColorG+=coolStep;

			if(!(engineCurrColorB>=engineOrigColorB))

			engineCurrColorB+=coolStep;

			engineSpriteRend

			.color = new Color(

			engineCurrColorR,engineCurrColorG,

			engineCurrColorB,1f);

		}

	}

}

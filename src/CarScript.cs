/*
 * Simulates a bike, either a motorbike or a bicycle as chosen by vehicleType, that travels along
 * world x, using Unity wheel colliders and a rigidbody. Awake finds the scene objects and builds
 * two lists of six wheel colliders each. Start copies the chosen car's row from a per-car tuning
 * table into fields. FixedUpdate then turns the touch-button state into motor torque, brake
 * torque, friction stiffness, body torque and speed caps on every physics step. Each step first
 * resets every wheel's stiffness to a default saved in Start, and then the active input branch
 * overrides it, so its changes last only for that step. After the input branch, shared helpers run
 * for acceleration limiting, rider support, particles, tyre burning, the ragdoll drop, tail wear
 * and looping sounds, and a scene without a LapTimeManager object is treated as a menu where Start
 * and FixedUpdate do nothing.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class CarScript : FirstScript
{
	/// <summary>
	/// Found by name in Awake and left null when no LapTimeManager object exists, which is the
	/// condition that sets onMenu. Nearly every gameplay rule reads input, race flags, rider
	/// positions or tail state through this reference, so any code path that runs on the menu must
	/// not touch it.
	/// </summary>
	public LapTimeManagerScript lapTimeManager;
	
	/// <summary>
	/// Awake appends the main front collider first and then helpers 1 to 5 without creating the
	/// list, so the list must already exist when Awake runs. Loops that release brakes, set braking
	/// torque or set stiffness for the whole front wheel apply one value to all six entries.
	/// </summary>
	public List<WheelCollider> wcFrontHelperList;
	/// <summary>
	/// Main front collider. Its own isGrounded alone decides EndGame2, the air-time angular cap,
	/// the coasting brakes and the normal-mode race start, whereas FrontWheelIsGrounded accepts
	/// contact from any of the six front colliders.
	/// </summary>
	public WheelCollider wheelColliderFront;
	public WheelCollider wheelColliderFrontHelper1;
	public WheelCollider wheelColliderFrontHelper2;
	public WheelCollider wheelColliderFrontHelper3;
	public WheelCollider wheelColliderFrontHelper4;
	public WheelCollider wheelColliderFrontHelper5;
	public WheelCollider wheelColliderFrontHelper6;
	/// <summary>
	/// Holds the main rear collider and then helpers 1 to 5, appended in Awake in that order.
	/// NullifyMotorTorque, NullifyRearWheelBrakeTorque and the burnout and braking loops each write
	/// one value to all six entries through this list.
	/// </summary>
	public List<WheelCollider> wcRearHelperList;
	public WheelCollider wheelColliderRear;
	public WheelCollider wheelColliderRearHelper1;
	public WheelCollider wheelColliderRearHelper2;
	public WheelCollider wheelColliderRearHelper3;
	public WheelCollider wheelColliderRearHelper4;
	public WheelCollider wheelColliderRearHelper5;
	public WheelCollider wheelColliderRearHelper6;
	/// <summary>
	/// Default forward-friction stiffness for each collider, saved once in Start and scaled on
	/// track 13. FixedUpdate writes these values back to the colliders at the top of every step, so
	/// they are the baseline that every temporary grip change returns to.
	/// </summary>
	public float wheelFrontFwFrictionDft;
	public float wheelFrontHelper1FwFrictionDft;
	public float wheelFrontHelper2FwFrictionDft;
	public float wheelFrontHelper3FwFrictionDft;
	public float wheelFrontHelper4FwFrictionDft;
	public float wheelFrontHelper5FwFrictionDft;
	public float wheelRearFwFrictionDft;
	public float wheelRearHelper1FwFrictionDft;
	public float wheelRearHelper2FwFrictionDft;
	public float wheelRearHelper3FwFrictionDft;
	public float wheelRearHelper4FwFrictionDft;
	public float wheelRearHelper5FwFrictionDft;
	/// <summary>
	/// Front sphere. Its position is the origin of the downward raycasts in DoWheelie and
	/// DoThrottle, and its radius plus 0.75 sets the length of the short ground-proximity ray.
	/// </summary>
	public GameObject colliderSphereFrontGO;
	public SphereCollider colliderSphereFront;
	/// <summary>
	/// Deactivated at the end of Awake and reactivated by EndGame and EndGame2. When the tyre
	/// bursts, doRearWheelBurning also shrinks the radius of this object's SphereCollider.
	/// </summary>
	public GameObject colliderSphereRearGO;
	
	public ParticleEmitter wheelDustRear;
	public ParticleEmitter particleWheelRearDirt;
	public ParticleRenderer particleWheelRearDirtPR;
	/// <summary>
	/// Set by doRearWheelBurning when the tyre bursts, and this class never clears it. Once set, it
	/// changes drag, braking torque, rear friction under braking, the forward push in
	/// MotorTorqueWheelie and which loop sounds play.
	/// </summary>
	public bool wheelIsExploded;
	/// <summary>
	/// Working copy of the first smoke clone's five color keys. doRearWheelBurning rewrites the
	/// gray level of every key on each burning step and then assigns the whole array back to the
	/// animator.
	/// </summary>
	public Color[] modifiedWheelSmokeColors;
	public ParticleAnimator wheelSmokeRearParticleAnimator1;
	public ParticleAnimator wheelSmokeRearParticleAnimator2;
	public SpriteRenderer spriteWheelRear;
	public SpriteRenderer spriteWheelRearOut;
	public Sprite spriteWheelRearRim;
	public ParticleEmitter wheelSmokeRear1Prefab;
	public ParticleEmitter wheelSmokeRear2Prefab;
	/// <summary>
	/// Live smoke emitters cloned from the two prefabs when each burnout starts and parented to the
	/// bike. The previous clones are destroyed before new ones are made, so at most one pair exists
	/// at a time.
	/// </summary>
	public ParticleEmitter wheelSmokeRear1;
	public ParticleEmitter wheelSmokeRear2;
	/// <summary>
	/// startTimeBurning records when the current burnout began. isSetStartTimeBurning guards the
	/// one-time clone setup and is cleared as soon as the burnout conditions stop, so the next
	/// burnout restarts both the clock and the smoke color.
	/// </summary>
	public float startTimeBurning = 0.0f;
	public bool isSetStartTimeBurning = false;
	public Transform wheelSmokeRearSpot;
	public ParticleEmitter exhaustParticles;
	public ParticleEmitter exhaustParticles2;
	/// <summary>
	/// motorTorqueDefault comes from table column 11, and Start copies it into motorTorque. Every
	/// drive and burnout formula scales motorTorque, so changing motorTorque at run time changes
	/// all of them together.
	/// </summary>
	public float motorTorqueDefault;
	public float motorTorque;
	/// <summary>
	/// Default center of mass. Start shifts X by -0.1 before applying it to the rigidbody, and
	/// DoBraking and the free-mode brake release restore the body to these values after temporary
	/// shifts.
	/// </summary>
	public float centerOfMassX;
	public float centerOfMassY;
	public float centerOfMassZ;
	/// <summary>
	/// Ragdoll objects that InitRagdolls looks up and hides. DoDropBikerAndPassenger later shows
	/// them, detaches them and launches them from the rider's pose.
	/// </summary>
	public GameObject bikerRagdoll;
	public GameObject bikerRagdollBody;
	public GameObject passenger;
	public GameObject passengerRagdoll;
	public GameObject passengerRagdollBody;
	/// <summary>
	/// Spark emitters that doKipinointi switches on and off from kipinoi and feeds with a
	/// speed-based emission rate.
	/// </summary>
	public ParticleEmitter takaLokariKipina1;
	public ParticleEmitter takaLokariKipina2;
		
	/// <summary>
	/// While true, doKipinointi emits sparks, DoScrapingSound plays its loop and
	/// DoTailReduceAndDrop wears the tail.
	/// </summary>
	public bool kipinoi = false;
	/// <summary>
	/// Button states for the current step. FixedUpdate clears all four first and refills them only
	/// while inputEnabled is true, so with input disabled they stay false for every helper that
	/// runs later in the step.
	/// </summary>
	public bool wheelie;
	public bool throttle;
	public bool brake;
	public bool jump;
	/// <summary>
	/// Edge latch for jumping. It is set when a Jump coroutine starts and cleared whenever the
	/// button is up, so holding the button starts only one jump.
	/// </summary>
	public bool oneJumpClick;	
	/// <summary>
	/// Cleared by EndGame and EndGame2. While it is false, FixedUpdate runs SlowDown instead of
	/// reading any buttons.
	/// </summary>
	public bool inputEnabled;
	/// <summary>
	/// Latch that lets only the first qualifying input start the race, either by setting
	/// raceStartedForPlayer directly in free mode or by calling StartGame in normal mode.
	/// </summary>
	public bool callThisOnlyOnce1;
	
	/// <summary>
	/// World y height that the main front collider must exceed, while airborne in normal mode,
	/// before a wheelie starts the race. Start sets it to 10.75.
	/// </summary>
	public float wheelColliderFrontYLimitForStartWheeling;
	public float brakeTorque;
	public float brakeTorqueSpecial;
	/// <summary>
	/// Floor of the speed ratio in the shared brake formula Clamp(v/topSpeed + ratio, ratio, 1) *
	/// brakeTorqueSpecial * 4, so some brake torque applies even at a standstill. For example,
	/// ratio 0.1 and special 160 give 0.1 * 160 * 4 = 64 when stopped.
	/// </summary>
	public float brakeTorqueSpecialMinRatio;
	/// <summary>
	/// Speed cap and the divisor in most speed-scaled formulas. Every table row sets it to 18 or
	/// more; a zero would make those ratios infinite or NaN.
	/// </summary>
	public float topSpeed;
	public float maxAngularVelocity;
	public float startRotationForce;
	public float mainRotatingForce;
	public float slowSpeedForwardForceLimit;
	public float slowSpeedForwardForce;
	public float length;
	public float frontStartStiffness;
	public float wheelSmokeRearMaxSize;
	public float helperRotationWhenThrottlingFreeMode;
	public float gaugeSpeedMultiplier;
	/// <summary>
	/// Factor on motorTorque for the main rear collider during burnouts. For example, 700 * 3 gives
	/// 2100.
	/// </summary>
	public float wheelBurningMultiplier;
	/// <summary>
	/// End-of-run values used by SlowDown. Start sets endGameStiffnessMax per track and wheel type,
	/// and SlowDown raises endGameBrakeTorque by endGameBrakeTorqueInc on each step until it
	/// reaches endGameBrakeTorqueMax.
	/// </summary>
	public float endGameStiffnessMax;
	public float endGameBrakeTorque;
	public float endGameBrakeTorqueInc;
	public float endGameBrakeTorqueMax;
	/// <summary>
	/// Radius factor applied to the rear colliders and the rear sphere when the tyre bursts. For
	/// example, 0.85 shrinks a 0.4 radius to 0.34.
	/// </summary>
	public float tyreExplosionMult;
	
	List<float[]> trackSettings;
	
	/// <summary>
	/// Index of the "ground" layer and a one-bit mask for it, both built in Awake. The mask is 1
	/// &lt;&lt; (layer &amp; 31), so layer 8 gives 256, and a missing layer name, for which
	/// NameToLayer returns -1, gives bit 31.
	/// </summary>
	public int layerGround;
	public int layerMaskGround;
	/// <summary>
	/// True for the 0.5 s of the Jump coroutine. While it is set, FixedUpdate skips the speed cap
	/// and acceleration limiting, DoWheelie switches to its jump branch, and DoThrottle skips its
	/// rotating torque.
	/// </summary>
	public bool jumping;
	/// <summary>
	/// Rigidbody velocity sampled at the start of each FixedUpdate. The speed caps refresh this
	/// field, but velocityMagnitude keeps the start-of-step value for the rest of the step.
	/// </summary>
	public Vector3 velocity;
	public float velocityMagnitude;
	/// <summary>
	/// Hinge joint and rigidbody of the object named Keskio, found in Start for bicycles only.
	/// Their motor and rotation constraints follow the pedalling input, and every use in this class
	/// sits inside a bicycle check, since both stay null on a motorbike.
	/// </summary>
	public HingeJoint keskioHJ;
	public Rigidbody keskioRB;
	/// <summary>
	/// Per-car tuning rows filled by Start. Row i applies when chosenCarInd is i, and each row
	/// holds 23 values in the order annotated in carSettings0.
	/// </summary>
	public List<float[]> carSettings = new List<float[]>();
	
	public bool wheelieBtnPressedFirstTime;
	public bool wheelieOrThrottleBtnPressedFirstTime;
	/// <summary>
	/// Bicycle or Motorbike. Branches throughout the class pick torque splits, brake factors,
	/// sounds and particles from it, and it must be set in the inspector because Awake already
	/// reads it.
	/// </summary>
	public VehicleType vehicleType;
	/// <summary>
	/// Speed from the previous step that was not a jump. RestrictTooFastAccelerations uses it as
	/// the base for its 10 % growth limit.
	/// </summary>
	public float prevVelocityMagnitude;
	/// <summary>
	/// Fraction of topSpeed allowed during a wheelie, or while throttling under engine cut. For
	/// example, 23 * 0.85 gives 19.55.
	/// </summary>
	public float topSpeedWheelieRatio;
	public SpriteRenderer brakingLightRend;
	/// <summary>
	/// Each flag is set on every step its burnout runs. The first step without that burnout clears
	/// the flag and gives a one-time push of 15 along transform.right.
	/// </summary>
	public bool burnoutFreeWheelieJustStopped;
	public bool burnoutFreeThrottleJustStopped;
	public bool burnoutNormalWheelieJustStopped;
	public float topSpeedInWheeling;
	/// <summary>
	/// Boxed copy of the rigidbody's angular drag taken in Awake. Every restore casts it back to
	/// float, so this field must only ever hold a float.
	/// </summary>
	public object angularDragDft;
	public float angularDragHigh;
	public float angularDragDecrement;
	/// <summary>
	/// True on each step a burnout runs. DoBurningWheelSound and DoScrapingRimSound read these
	/// flags.
	/// </summary>
	public bool isBurningWheelThrottle;
	public bool isBurningWheelWheelie;
	/// <summary>
	/// Looping sources found by object name in Awake. Each Do...Sound method checks its source for
	/// null before use, and the matching Stop... method runs instead when sound effects are off.
	/// </summary>
	public AudioSource skidLoop1AS;
	public AudioSource skidLoop2AS;
	public AudioSource skidLoop3AS;
	public AudioSource scrapeLoop1AS;
	public AudioSource scrapeLoopRimAS;
	/// <summary>
	/// Latch for DoReturnToGroundSkidding. It is set on the first grounded step after the rear has
	/// been airborne, with that moment stored in returnedToGroundTime, and cleared whenever the
	/// rear leaves the ground.
	/// </summary>
	public bool returnedToGround;
	public float returnedToGroundTime;
	/// <summary>
	/// Read from PlayerPrefs for each car, defaulting to 1. It picks the volume scale for the
	/// landing skid and the scraping loop.
	/// </summary>
	public int chosenEngineSound;
	/// <summary>
	/// First-step latch for DoStartSkidSound. The random starting volume is chosen only while this
	/// is false, and it rearms whenever the slow-throttle squeal stops.
	/// </summary>
	public bool throttlingStartedAtSlowSpeedFirstTime;
	public AudioSource bicyclePedallingLoop1AS;
	public AudioSource bicycleFreeLoop1AS;
	public AudioSource brakingAS;
	/// <summary>
	/// Looked up in Start as fixed children of the main camera's second child. In this class only
	/// wheelExplosion is played, when the tyre bursts.
	/// </summary>
	public AudioSource arghASFemale;
	public AudioSource arghASMale;
	public AudioSource wheelExplosion;
	public int currSuspSettingRear;
	public float currSuspSettingFront;
	public float dftSuspInc;
	public float dftSuspFrontInc;
	public float dftSuspRearInc;
	public Transform wheelFrontStruct;
	public Transform wheelRearStruct;
	/// <summary>
	/// At or below burnoutVelocityLimit, which Start sets to 2, burnouts base front grip on
	/// frontStiffnessBurnout (0.5) instead of frontStartStiffness.
	/// </summary>
	public float burnoutVelocityLimit;
	public float frontStiffnessBurnout;
	/// <summary>
	/// World x where the current brake press began, recorded in free mode. DoBraking measures the
	/// distance travelled since then to decide when to shift the center of mass.
	/// </summary>
	public bool isSetbrakingStartDist;
	public float brakingStartDist;
	/// <summary>
	/// engineCutOn mirrors the EngineCutIsOn preference loaded in Start, and engineCutSwitch holds
	/// the engine-cut button state. The wheelie and throttle logic read touchManager2.engineCutOn.
	/// </summary>
	public bool engineCutSwitch;
	public bool engineCutSwitchOnce;
	public bool engineCutOn;
	public SpriteRenderer spriteWheelRearD;
	/// <summary>
	/// Set by DoThrottle from a ground raycast. It becomes true when the matching ground under the
	/// front sphere is farther away than the front wheel radius plus 0.25.
	/// </summary>
	public bool doWheeling;
	public RaycastHit hit;
	public float dist;
	/// <summary>
	/// Set in Awake for car indices 15, 16, 17 and 25. ATVs get an extra rear sprite that is hidden
	/// on a burst, and they subtract 25 rather than 45 per second in the burst countdown, so the
	/// tyre lasts longer.
	/// </summary>
	public bool carIsATV;
	/// <summary>
	/// Latches once the tail has worn below its drop limit. After that, DoTailReduceAndDrop makes
	/// no further changes to the tail.
	/// </summary>
	public bool tailIsDropped;
	public bool onMenu = false;
	
	/// <summary>
	/// Multiplies the table-based angular cap each time FixedUpdate applies it. Start and
	/// SetDefaultSettingsHelper reset it to 1.
	/// </summary>
	public float angularVelModulator;
	public Rigidbody rb;
	
	/// <summary>
	/// Lower clamp for every computed front and rear stiffness in the burnout and braking formulas.
	/// Start sets it to 0.05.
	/// </summary>
	public float frontForwardFrictionMin;
	
	/// <summary>
	/// nytkaysStarted records whether DoBraking's center-of-mass shift has begun for the current
	/// brake press, and nytkaysStartTime records when it began. The shift lasts 1 s, and in free
	/// mode FixedUpdate clears the flag whenever the brake is up.
	/// </summary>
	public bool nytkaysStarted = false;
	public float nytkaysStartTime;
	
	/// <summary>
	/// x velocity from the previous step, used by DoDropBikerAndPassenger's sudden-stop test.
	/// </summary>
	public float prevVelocityX;
	
	public int counter;
	
	/// <summary>
	/// Ensures carSettings exists before Start appends its rows.
	/// </summary>
	public CarScript()
	{
		carSettings = new List<float[]>();
	}

	/// <summary>
	/// Runs base.Awake first, then treats the scene as a menu when no LapTimeManager object exists.
	/// On the menu only the dirt emitter is found and silenced. In a race, every collider, emitter,
	/// sound and renderer the class uses is looked up by name, so a renamed or missing scene object
	/// makes GameObject.Find return null and the following GetComponent call throws here.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		
		GameObject lapTimeManagerGO = GameObject.Find("LapTimeManager");
		if(lapTimeManagerGO == null)
		{
			onMenu = true;
		}
		else
		{
			lapTimeManager = (LapTimeManagerScript)lapTimeManagerGO.GetComponent(typeof(LapTimeManagerScript));
		}		
		
		if(onMenu)
		{
			// On the menu only the dirt emitter is found. Its emission is switched off here
			// because FixedUpdate returns before doRearWheelParticlesDirt could control it.
			particleWheelRearDirt = (ParticleEmitter)GameObject.Find("ParticleWheelRearDirt").GetComponent(typeof(ParticleEmitter));
			particleWheelRearDirt.emit = false;
		}
		else
		{
			wheelDustRear = (ParticleEmitter)GameObject.Find("WheelDustRear").GetComponent(typeof(ParticleEmitter));
			// Gives the dust emitter a velocity scale of 0.7 and its animator a constant upward
			// force of 0.5. Because force is a Vector3 struct property, the code edits a copy and
			// assigns it back.
			wheelDustRear.emitterVelocityScale = 0.7f;			
			ParticleAnimator particleAnimator = (ParticleAnimator)wheelDustRear.GetComponent(typeof(ParticleAnimator));
			Vector3 particleForce = particleAnimator.force;
			particleForce.y = 0.5f;
			particleAnimator.force = particleForce;
			
		    particleWheelRearDirt = (ParticleEmitter)GameObject.Find("ParticleWheelRearDirt").GetComponent(typeof(ParticleEmitter));
			particleWheelRearDirtPR = (ParticleRenderer)GameObject.Find("ParticleWheelRearDirt").GetComponent(typeof(ParticleRenderer));
			
			brakingLightRend = (SpriteRenderer)GameObject.Find("BrakingLight").GetComponent(typeof(SpriteRenderer));
			
			// Exhaust emitters exist only on motorbikes. doExhaustParticles returns before
			// touching them on a bicycle, where they stay null.
			if(vehicleType == VehicleType.Motorbike)
			{
				exhaustParticles = (ParticleEmitter)GameObject.Find("ExhaustParticles").GetComponent("ParticleEmitter");
				exhaustParticles2 = (ParticleEmitter)GameObject.Find("ExhaustParticles2").GetComponent("ParticleEmitter");
			}

			wheelSmokeRearSpot = GameObject.Find("WheelSmokeRearSpot").transform;		
			// Loads the smoke prefabs from Resources. Start writes their maxSize from table column
			// 13, and doRearWheelBurning clones them when a burnout starts.
			wheelSmokeRear1Prefab = (ParticleEmitter)Resources.Load("WheelSmokeRear1Prefab", typeof(ParticleEmitter));
			wheelSmokeRear2Prefab = (ParticleEmitter)Resources.Load("WheelSmokeRear2Prefab", typeof(ParticleEmitter));

			// InitRagdolls must run while the ragdolls are still active, because GameObject.Find
			// does not return inactive objects.
			InitRagdolls();

			takaLokariKipina1 = (ParticleEmitter)GameObject.Find("TakaLokariKipina1").GetComponent("ParticleEmitter");
			takaLokariKipina2 = (ParticleEmitter)GameObject.Find("TakaLokariKipina2").GetComponent("ParticleEmitter");	

			// Disables contacts between the Motorcycle and Biker layers for the whole scene
			// through Physics.IgnoreLayerCollision.
			Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Motorcycle"),LayerMask.NameToLayer("Biker"));
			
			colliderSphereFrontGO = GameObject.Find("ColliderSphereFront").gameObject;
			// Uses the legacy collider shortcut property. The cast requires the collider on
			// ColliderSphereFront to be a SphereCollider.
			colliderSphereFront = (SphereCollider)colliderSphereFrontGO.collider;
			colliderSphereRearGO = GameObject.Find("ColliderSphereRear").gameObject;
			
			// Finds each front collider by name and appends it in order, which puts the main
			// collider at index 0. Loops over the list treat all six alike, while code that needs
			// only the main collider uses the named field.
			wheelColliderFront = (WheelCollider)GameObject.Find("WheelColliderFront").GetComponent("WheelCollider");
			wheelColliderFrontHelper1 = (WheelCollider)GameObject.Find("WheelColliderFrontHelper1").GetComponent("WheelCollider");
			wheelColliderFrontHelper2 = (WheelCollider)GameObject.Find("WheelColliderFrontHelper2").GetComponent("WheelCollider");
			wheelColliderFrontHelper3 = (WheelCollider)GameObject.Find("WheelColliderFrontHelper3").GetComponent("WheelCollider");
			wheelColliderFrontHelper4 = (WheelCollider)GameObject.Find("WheelColliderFrontHelper4").GetComponent("WheelCollider");
			wheelColliderFrontHelper5 = (WheelCollider)GameObject.Find("WheelColliderFrontHelper5").GetComponent("WheelCollider");
			wcFrontHelperList.Add(wheelColliderFront);
			wcFrontHelperList.Add(wheelColliderFrontHelper1);
			wcFrontHelperList.Add(wheelColliderFrontHelper2);
			wcFrontHelperList.Add(wheelColliderFrontHelper3);
			wcFrontHelperList.Add(wheelColliderFrontHelper4);
			wcFrontHelperList.Add(wheelColliderFrontHelper5);
			// The rear colliders follow the same pattern: main first, then helpers 1 to 5, in the
			// order that wcRearHelperList loops rely on.
			wheelColliderRear = (WheelCollider)GameObject.Find("WheelColliderRear").GetComponent("WheelCollider");
			wheelColliderRearHelper1 = (WheelCollider)GameObject.Find("WheelColliderRearHelper1").GetComponent("WheelCollider");
			wheelColliderRearHelper2 = (WheelCollider)GameObject.Find("WheelColliderRearHelper2").GetComponent("WheelCollider");
			wheelColliderRearHelper3 = (WheelCollider)GameObject.Find("WheelColliderRearHelper3").GetComponent("WheelCollider");
			wheelColliderRearHelper4 = (WheelCollider)GameObject.Find("WheelColliderRearHelper4").GetComponent("WheelCollider");
			wheelColliderRearHelper5 = (WheelCollider)GameObject.Find("WheelColliderRearHelper5").GetComponent("WheelCollider");
			wcRearHelperList.Add(wheelColliderRear);
			wcRearHelperList.Add(wheelColliderRearHelper1);
			wcRearHelperList.Add(wheelColliderRearHelper2);
			wcRearHelperList.Add(wheelColliderRearHelper3);
			wcRearHelperList.Add(wheelColliderRearHelper4);
			wcRearHelperList.Add(wheelColliderRearHelper5);	
			
			// The rear sphere stays off during normal riding and is switched on when the run ends.
			colliderSphereRearGO.SetActive(false);
			
			layerGround = LayerMask.NameToLayer("ground");
			layerMaskGround = 1 << (layerGround & 31);

			// Saves the starting angular drag for Jump, DoWheelie and FixedUpdate to restore
			// later.
			angularDragDft = ((Component)this).rigidbody.angularDrag;
			
			skidLoop1AS = (AudioSource)GameObject.Find("skidloop1").GetComponent(typeof(AudioSource));
			skidLoop2AS = (AudioSource)GameObject.Find("skidloop2").GetComponent(typeof(AudioSource));
			skidLoop3AS = (AudioSource)GameObject.Find("skidloop3").GetComponent(typeof(AudioSource));
			
			scrapeLoop1AS = (AudioSource)GameObject.Find("scrapeloop1").GetComponent(typeof(AudioSource));
			bicyclePedallingLoop1AS = (AudioSource)GameObject.Find("bicyclePedallingLoop1").GetComponent(typeof(AudioSource));
			bicycleFreeLoop1AS = (AudioSource)GameObject.Find("bicycleFreeLoop1").GetComponent(typeof(AudioSource));
			
			brakingAS = (AudioSource)GameObject.Find("brakingLoop1").GetComponent(typeof(AudioSource));
			scrapeLoopRimAS = (AudioSource)GameObject.Find("scrapeloopRim").GetComponent(typeof(AudioSource));
			
			// The key is ChosenEngineSoundForChosenCar followed by lapTimeManager's car index, so
			// each car keeps its own sound choice. If nothing was saved, 1 is used.
			chosenEngineSound = PlayerPrefs.GetInt("ChosenEngineSoundForChosenCar"+lapTimeManager.chosenCarInd, 1);

			spriteWheelRearD = (SpriteRenderer)GameObject.Find("SpriteWheelRearD").GetComponent(typeof(SpriteRenderer));

			if(chosenCarInd == 15 || chosenCarInd == 16 || chosenCarInd == 17 || chosenCarInd == 25)
				carIsATV = true;
			
			if(carIsATV)
				spriteWheelRearOut = (SpriteRenderer)GameObject.Find("SpriteWheelRearOut").GetComponent(typeof(SpriteRenderer));
			
			rb = this.rigidbody;
		}
	}
	
	/// <summary>
	/// Does nothing on the menu. Otherwise it fetches three sounds from fixed child positions under
	/// the main camera, builds the tuning table, copies the chosen row into fields, saves the
	/// default wheel stiffness and configures the rigidbody. Unity calls Start after Awake, so the
	/// colliders and prefabs found in Awake are ready here.
	/// </summary>
	public virtual void Start()
	{
		if(onMenu)
			return;

		// GetChild(1).GetChild(4), (5) and (9) depend on the child order under the camera.
		// Reordering those objects swaps or breaks these three sounds.
		arghASFemale = (AudioSource)((Transform)Camera.main.GetComponent(typeof(Transform))).GetChild(1).GetChild(4).GetComponent(typeof(AudioSource));	
		arghASMale = (AudioSource)((Transform)Camera.main.GetComponent(typeof(Transform))).GetChild(1).GetChild(5).GetComponent(typeof(AudioSource));	
		wheelExplosion = (AudioSource)((Transform)Camera.main.GetComponent(typeof(Transform))).GetChild(1).GetChild(9).GetComponent(typeof(AudioSource));
	
		// Every row must keep all 23 entries in this order, because Start reads them by fixed
		// index. A shorter row throws IndexOutOfRangeException only when that car is chosen.
		float[] carSettings0 = new float[]
		{
			23f, 		//0		topSpeed
			0.955f, 	//1		maxAngularVelocity
			2.25f, 	//2		startRotationForce
			0.89f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			10f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			650f,	//7		mass
			0.015f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.065f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.08f,	//14	helperRotationWhenThrottlingFreeMode
			450f,	//15	brakeTorque
			160f,	//16	brakeTorqueSpecial
			0.1f,		//17	brakeTorqueSpecialMinRatio
			4.75f,	//18	gaugeSpeedMultiplier
			0.85f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.85f 	//22	tyreExplosionMult
		};
		// Same as carSettings0 except that gaugeSpeedMultiplier is 4.7.
		float[] carSettings1 = new float[]
		{
			23f, 		//0		topSpeed
			0.955f, 	//1		maxAngularVelocity
			2.25f, 	//2		startRotationForce
			0.89f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			10f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			650f,	//7		mass
			0.015f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.065f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.08f,	//14	helperRotationWhenThrottlingFreeMode
			450f,	//15	brakeTorque
			160f,	//16	brakeTorqueSpecial
			0.1f,		//17	brakeTorqueSpecialMinRatio
			4.7f,	//18	gaugeSpeedMultiplier
			0.85f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.85f	//22	tyreExplosionMult			
		};
		float[] carSettings2 = new float[]
		{
			23f, 		//0		topSpeed
			0.955f, 	//1		maxAngularVelocity
			2.25f, 	//2		startRotationForce
			0.905f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			10f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			650f,	//7		mass
			0.015f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.06f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.08f,	//14	helperRotationWhenThrottlingFreeMode
			450f,	//15	brakeTorque
			150f,	//16	brakeTorqueSpecial
			0.11f,	//17	brakeTorqueSpecialMinRatio
			4.85f,	//18	gaugeSpeedMultiplier
			0.85f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.85f	//22	tyreExplosionMult				
		};
		// Rows 3, 4 and 5 are heavier (700) and have more drive torque (725). Rows 4 and 5 are
		// identical, and row 3 differs from them only in brakeTorqueSpecialMinRatio, 0.09 instead
		// of 0.1.
		float[] carSettings3 = new float[]
		{
			25f, 		//0		topSpeed
			0.955f, 	//1		maxAngularVelocity
			2.25f, 	//2		startRotationForce
			0.805f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			12f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			700f,	//7		mass
			0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			725f,	//11	motorTorqueDefault
			0.06f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.08f,	//14	helperRotationWhenThrottlingFreeMode
			550f,	//15	brakeTorque
			180f,	//16	brakeTorqueSpecial
			0.09f,	//17	brakeTorqueSpecialMinRatio
			5.25f,	//18	gaugeSpeedMultiplier
			0.825f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.75f	//22	tyreExplosionMult				
		};
		float[] carSettings4 = new float[]
		{
			25f, 		//0		topSpeed
			0.955f, 	//1		maxAngularVelocity
			2.25f, 	//2		startRotationForce
			0.805f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			12f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			700f,	//7		mass
			0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			725f,	//11	motorTorqueDefault
			0.06f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.08f,	//14	helperRotationWhenThrottlingFreeMode
			550f,	//15	brakeTorque
			180f,	//16	brakeTorqueSpecial
			0.1f,	//17	brakeTorqueSpecialMinRatio
			5.25f,	//18	gaugeSpeedMultiplier
			0.825f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.75f	//22	tyreExplosionMult				
		};
		float[] carSettings5 = new float[]
		{
			25f, 		//0		topSpeed
			0.955f, 	//1		maxAngularVelocity
			2.25f, 	//2		startRotationForce
			0.805f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			12f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			700f,	//7		mass
			0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			725f,	//11	motorTorqueDefault
			0.06f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.08f,	//14	helperRotationWhenThrottlingFreeMode
			550f,	//15	brakeTorque
			180f,	//16	brakeTorqueSpecial
			0.1f,	//17	brakeTorqueSpecialMinRatio
			5.25f,	//18	gaugeSpeedMultiplier
			0.825f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.75f	//22	tyreExplosionMult				
		};
		// This row has length 1.1. DoBraking multiplies its center-of-mass x shift by length, so
		// this car shifts further than those with length 1.
		float[] carSettings6 = new float[]
		{
			21f, 		//0		topSpeed
			0.95f, 	//1		maxAngularVelocity
			1.75f, 	//2		startRotationForce
			0.805f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			13f, 		//5		slowSpeedForwardForce
			1.1f, 		//6		length
			650f,	//7		mass
			0.02f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.1f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.125f,	//14	helperRotationWhenThrottlingFreeMode
			700f,	//15	brakeTorque
			200f,	//16	brakeTorqueSpecial
			0.1f,	//17	brakeTorqueSpecialMinRatio
			4.25f,	//18	gaugeSpeedMultiplier
			0.925f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.73f	//22	tyreExplosionMult				
		};
		float[] carSettings7 = new float[]
		{
			21f, 		//0		topSpeed
			0.95f, 	//1		maxAngularVelocity
			1.9f, 	//2		startRotationForce
			0.83f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			12f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			650f,	//7		mass
			0.015f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.1f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.155f,	//14	helperRotationWhenThrottlingFreeMode
			650f,	//15	brakeTorque
			165f,	//16	brakeTorqueSpecial
			0.1f,	//17	brakeTorqueSpecialMinRatio
			4.25f,	//18	gaugeSpeedMultiplier
			0.925f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.73f	//22	tyreExplosionMult				
		};
		float[] carSettings8 = new float[]
		{
			22f, 		//0		topSpeed
			0.955f, 	//1		maxAngularVelocity
			2f, 	//2		startRotationForce
			0.835f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			13f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			650f,	//7		mass
			0.015f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.1f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.18f,	//14	helperRotationWhenThrottlingFreeMode
			650f,	//15	brakeTorque
			200f,	//16	brakeTorqueSpecial
			0.1f,	//17	brakeTorqueSpecialMinRatio
			4.5f,	//18	gaugeSpeedMultiplier
			0.9f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.73f	//22	tyreExplosionMult				
		};
		// Rows 9 to 11 and 18 to 20 share length 0.5, which halves DoBraking's center-of-mass x
		// shift compared with length 1.
		float[] carSettings9 = new float[]
		{
			22f, 		//0		topSpeed
			0.9f, 	//1		maxAngularVelocity
			1.2f, 	//2		startRotationForce
			0.9f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			6f, 		//5		slowSpeedForwardForce
			0.5f, 		//6		length
			700f,	//7		mass
			0.12f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.08f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.21f,	//14	helperRotationWhenThrottlingFreeMode
			900f,	//15	brakeTorque
			200f,	//16	brakeTorqueSpecial
			0.08f,	//17	brakeTorqueSpecialMinRatio
			4.5f,	//18	gaugeSpeedMultiplier
			0.925f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.2f,	//21	endGameBrakeTorqueInc
			0.73f	//22	tyreExplosionMult				
		};
		float[] carSettings10 = new float[]
		{
			22f, 		//0		topSpeed
			0.9f, 	//1		maxAngularVelocity
			1.25f, 	//2		startRotationForce
			0.91f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			6f, 		//5		slowSpeedForwardForce
			0.5f, 		//6		length
			700f,	//7		mass
			0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.08f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.2f,	//14	helperRotationWhenThrottlingFreeMode
			900f,	//15	brakeTorque
			175f,	//16	brakeTorqueSpecial
			0.075f,	//17	brakeTorqueSpecialMinRatio
			4.5f,	//18	gaugeSpeedMultiplier
			0.925f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.2f,	//21	endGameBrakeTorqueInc
			0.73f	//22	tyreExplosionMult					
		};
		float[] carSettings11 = new float[]
		{
			22f, 		//0		topSpeed
			0.9f, 	//1		maxAngularVelocity
			1.25f, 	//2		startRotationForce
			0.885f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			6f, 		//5		slowSpeedForwardForce
			0.5f, 		//6		length
			700f,	//7		mass
			0.02f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.08f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.25f,	//14	helperRotationWhenThrottlingFreeMode
			900f,	//15	brakeTorque
			175f,	//16	brakeTorqueSpecial
			0.1f,	//17	brakeTorqueSpecialMinRatio
			4.5f,	//18	gaugeSpeedMultiplier
			0.925f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.2f,	//21	endGameBrakeTorqueInc
			0.73f	//22	tyreExplosionMult				
		};
		float[] carSettings12 = new float[]
		{
			26f, 		//0		topSpeed
			0.925f, 	//1		maxAngularVelocity
			2f, 	//2		startRotationForce
			0.82f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			15f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			750f,	//7		mass
			0.015f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.075f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.075f,	//14	helperRotationWhenThrottlingFreeMode
			650f,	//15	brakeTorque
			175f,	//16	brakeTorqueSpecial
			0.1f,	//17	brakeTorqueSpecialMinRatio
			5.45f,	//18	gaugeSpeedMultiplier
			0.725f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.75f	//22	tyreExplosionMult				
		};
		float[] carSettings13 = new float[]
		{
			26f, 		//0		topSpeed
			0.94f, 	//1		maxAngularVelocity
			2f, 	//2		startRotationForce
			0.82f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			15f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			750f,	//7		mass
			0.015f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.075f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.075f,	//14	helperRotationWhenThrottlingFreeMode
			650f,	//15	brakeTorque
			175f,	//16	brakeTorqueSpecial
			0.1f,	//17	brakeTorqueSpecialMinRatio
			5.5f,	//18	gaugeSpeedMultiplier
			0.725f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.75f	//22	tyreExplosionMult				
		};
		float[] carSettings14 = new float[]
		{
			26f, 		//0		topSpeed
			0.97f, 	//1		maxAngularVelocity
			2f, 	//2		startRotationForce
			0.82f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			15f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			750f,	//7		mass
			0.015f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.065f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.095f,	//14	helperRotationWhenThrottlingFreeMode
			650f,	//15	brakeTorque
			175f,	//16	brakeTorqueSpecial
			0.1f,	//17	brakeTorqueSpecialMinRatio
			5.55f,	//18	gaugeSpeedMultiplier
			0.725f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.75f	//22	tyreExplosionMult				
		};
		float[] carSettings15 = new float[]
		{
			25f, 		//0		topSpeed
			0.89f, 	//1		maxAngularVelocity
			1.9f, 	//2		startRotationForce
			0.74f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			15f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			800f,	//7		mass
			0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			750f,	//11	motorTorqueDefault
			0.08f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.09f,	//14	helperRotationWhenThrottlingFreeMode
			650f,	//15	brakeTorque
			190f,	//16	brakeTorqueSpecial
			0.08f,	//17	brakeTorqueSpecialMinRatio
			5.25f,	//18	gaugeSpeedMultiplier
			0.825f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.6f	//22	tyreExplosionMult				
		};
		float[] carSettings16 = new float[]
		{
			25f, 		//0		topSpeed
			0.89f, 	//1		maxAngularVelocity
			1.9f, 	//2		startRotationForce
			0.74f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			15f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			800f,	//7		mass
			0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			750f,	//11	motorTorqueDefault
			0.08f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.09f,	//14	helperRotationWhenThrottlingFreeMode
			650f,	//15	brakeTorque
			195f,	//16	brakeTorqueSpecial
			0.08f,	//17	brakeTorqueSpecialMinRatio
			5.25f,	//18	gaugeSpeedMultiplier
			0.8f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.6f	//22	tyreExplosionMult				
		};
		float[] carSettings17 = new float[]
		{
			25f, 		//0		topSpeed
			0.89f, 	//1		maxAngularVelocity
			1.9f, 	//2		startRotationForce
			0.74f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			15f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			800f,	//7		mass
			0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			750f,	//11	motorTorqueDefault
			0.08f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.1f,	//14	helperRotationWhenThrottlingFreeMode
			650f,	//15	brakeTorque
			195f,	//16	brakeTorqueSpecial
			0.07f,	//17	brakeTorqueSpecialMinRatio
			5.25f,	//18	gaugeSpeedMultiplier
			0.8f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.6f	//22	tyreExplosionMult				
		};
		// Apart from rows 28, 29 and 33, which use 0.5, this is the only row with a
		// wheelBurningMultiplier below 3. Its burnout rear torque is 750 * 2 = 1500.
		float[] carSettings18 = new float[]
		{
			22f, 		//0		topSpeed
			0.86f, 	//1		maxAngularVelocity
			1.7f, 	//2		startRotationForce
			0.94f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			9f, 		//5		slowSpeedForwardForce
			0.5f, 		//6		length
			700f,	//7		mass
			-0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			750f,	//11	motorTorqueDefault
			0.08f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.275f,	//14	helperRotationWhenThrottlingFreeMode
			700f,	//15	brakeTorque
			225f,	//16	brakeTorqueSpecial
			0.18f,	//17	brakeTorqueSpecialMinRatio
			4.5f,	//18	gaugeSpeedMultiplier
			0.925f,	//19	topSpeedWheelieRatio
			2f,		//20	wheelBurningMultiplier
			0.2f,	//21	endGameBrakeTorqueInc
			0.78f	//22	tyreExplosionMult				
		};
		float[] carSettings19 = new float[]
		{
			22f, 		//0		topSpeed
			0.85f, 	//1		maxAngularVelocity
			1.7f, 	//2		startRotationForce
			0.915f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			9f, 		//5		slowSpeedForwardForce
			0.5f, 		//6		length
			700f,	//7		mass
			-0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			750f,	//11	motorTorqueDefault
			0.075f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.275f,	//14	helperRotationWhenThrottlingFreeMode
			700f,	//15	brakeTorque
			200f,	//16	brakeTorqueSpecial
			0.15f,	//17	brakeTorqueSpecialMinRatio
			4.5f,	//18	gaugeSpeedMultiplier
			0.925f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.2f,	//21	endGameBrakeTorqueInc
			0.78f	//22	tyreExplosionMult				
		};
		float[] carSettings20 = new float[]
		{
			22f, 		//0		topSpeed
			0.845f, 	//1		maxAngularVelocity
			1.7f, 	//2		startRotationForce
			0.915f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			9f, 		//5		slowSpeedForwardForce
			0.5f, 		//6		length
			700f,	//7		mass
			-0.02f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			750f,	//11	motorTorqueDefault
			0.075f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.3f,	//14	helperRotationWhenThrottlingFreeMode
			700f,	//15	brakeTorque
			250f,	//16	brakeTorqueSpecial
			0.175f,	//17	brakeTorqueSpecialMinRatio
			4.5f,	//18	gaugeSpeedMultiplier
			0.925f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.2f,	//21	endGameBrakeTorqueInc
			0.78f	//22	tyreExplosionMult				
		};
		float[] carSettings21 = new float[]
		{
			24f, 		//0		topSpeed
			0.88f, 	//1		maxAngularVelocity
			2f, 	//2		startRotationForce
			0.78f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			10f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			650f,	//7		mass
			0.02f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.065f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.175f,	//14	helperRotationWhenThrottlingFreeMode
			600f,	//15	brakeTorque
			165f,	//16	brakeTorqueSpecial
			0.1f,	//17	brakeTorqueSpecialMinRatio
			5f,	//18	gaugeSpeedMultiplier
			0.875f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.8f	//22	tyreExplosionMult				
		};
		float[] carSettings22 = new float[]
		{
			26f, 		//0		topSpeed
			0.91f, 	//1		maxAngularVelocity
			2.2f, 	//2		startRotationForce
			0.805f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			9.5f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			750f,	//7		mass
			0.03f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.065f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.06f,	//14	helperRotationWhenThrottlingFreeMode
			1200f,	//15	brakeTorque
			190f,	//16	brakeTorqueSpecial
			0.09f,	//17	brakeTorqueSpecialMinRatio
			5.4f,	//18	gaugeSpeedMultiplier
			0.825f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.8f	//22	tyreExplosionMult				
		};
		float[] carSettings23 = new float[]
		{
			26f, 		//0		topSpeed
			0.93f, 	//1		maxAngularVelocity
			2f, 	//2		startRotationForce
			0.82f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			15f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			750f,	//7		mass
			0.02f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.065f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.125f,	//14	helperRotationWhenThrottlingFreeMode
			800f,	//15	brakeTorque
			210f,	//16	brakeTorqueSpecial
			0.11f,	//17	brakeTorqueSpecialMinRatio
			5.5f,	//18	gaugeSpeedMultiplier
			0.8f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.78f	//22	tyreExplosionMult				
		};
		
		// Has length 1.5, the largest of any row, so DoBraking's center-of-mass x shift is largest
		// here.
		float[] carSettings24 = new float[]
		{
			26f, 		//0		topSpeed
			0.90f, 	//1		maxAngularVelocity
			2f, 	//2		startRotationForce
			0.775f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			15f, 		//5		slowSpeedForwardForce
			1.5f, 		//6		length
			750f,	//7		mass
			0.015f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			750f,	//11	motorTorqueDefault
			0.065f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.025f,	//14	helperRotationWhenThrottlingFreeMode
			1000f,	//15	brakeTorque
			200f,	//16	brakeTorqueSpecial
			0.1f,	//17	brakeTorqueSpecialMinRatio
			5.55f,	//18	gaugeSpeedMultiplier
			0.775f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.75f	//22	tyreExplosionMult				
		};
		float[] carSettings25 = new float[]
		{
			25f, 		//0		topSpeed
			0.89f, 	//1		maxAngularVelocity
			1.9f, 	//2		startRotationForce
			0.73f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			15f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			800f,	//7		mass
			0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			725f,	//11	motorTorqueDefault
			0.065f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.125f,	//14	helperRotationWhenThrottlingFreeMode
			500f,	//15	brakeTorque
			150f,	//16	brakeTorqueSpecial
			0.075f,	//17	brakeTorqueSpecialMinRatio
			5.25f,	//18	gaugeSpeedMultiplier
			0.8f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.2f,	//21	endGameBrakeTorqueInc
			0.6f	//22	tyreExplosionMult				
		};
		float[] carSettings26 = new float[]
		{
			23f, 		//0		topSpeed
			0.875f, 	//1		maxAngularVelocity
			1.4f, 	//2		startRotationForce
			0.895f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			6f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			750f,	//7		mass
			0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.075f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.2f,	//14	helperRotationWhenThrottlingFreeMode
			750f,	//15	brakeTorque
			165f,	//16	brakeTorqueSpecial
			0.125f,	//17	brakeTorqueSpecialMinRatio
			4.75f,	//18	gaugeSpeedMultiplier
			0.875f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.75f	//22	tyreExplosionMult				
		};
		float[] carSettings27 = new float[]
		{
			24f, 		//0		topSpeed
			0.865f, 	//1		maxAngularVelocity
			1f, 	//2		startRotationForce
			0.93f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			5f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			650f,	//7		mass
			0.025f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.075f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.1f,	//14	helperRotationWhenThrottlingFreeMode
			1200f,	//15	brakeTorque
			150f,	//16	brakeTorqueSpecial
			0.09f,	//17	brakeTorqueSpecialMinRatio
			5f,	//18	gaugeSpeedMultiplier
			0.875f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.75f	//22	tyreExplosionMult				
		};
		// Rows 28, 29 and 33 are the slowest (topSpeed 18), with topSpeedWheelieRatio 0.975,
		// giving a wheelie cap of 17.55, and a burnout multiplier of 0.5.
		float[] carSettings28 = new float[]
		{
			18f, 		//0		topSpeed
			0.94f, 	//1		maxAngularVelocity
			1.5f, 	//2		startRotationForce
			1.05f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			5f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			650f,	//7		mass
			0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.09f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.04f,	//14	helperRotationWhenThrottlingFreeMode
			900f,	//15	brakeTorque
			170f,	//16	brakeTorqueSpecial
			0.1f,	//17	brakeTorqueSpecialMinRatio
			2.5f,	//18	gaugeSpeedMultiplier
			0.975f,	//19	topSpeedWheelieRatio
			0.5f,	//20	wheelBurningMultiplier
			0.35f,	//21	endGameBrakeTorqueInc
			0.8f	//22	tyreExplosionMult				
		};
		float[] carSettings29 = new float[]
		{
			18f, 		//0		topSpeed
			0.94f, 	//1		maxAngularVelocity
			1.5f, 	//2		startRotationForce
			1.05f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			5f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			650f,	//7		mass
			0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.09f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.05f,	//14	helperRotationWhenThrottlingFreeMode
			900f,	//15	brakeTorque
			170f,	//16	brakeTorqueSpecial
			0.1f,	//17	brakeTorqueSpecialMinRatio
			2.5f,	//18	gaugeSpeedMultiplier
			0.975f,	//19	topSpeedWheelieRatio
			0.5f,	//20	wheelBurningMultiplier
			0.35f,	//21	endGameBrakeTorqueInc
			0.8f	//22	tyreExplosionMult				
		};
		float[] carSettings30 = new float[]
		{
			24f, 		//0		topSpeed
			0.95f, 	//1		maxAngularVelocity
			2f, 	//2		startRotationForce
			0.835f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			7.5f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			650f,	//7		mass
			0.01f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.085f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.1f,	//14	helperRotationWhenThrottlingFreeMode
			600f,	//15	brakeTorque
			150f,	//16	brakeTorqueSpecial
			0.06f,	//17	brakeTorqueSpecialMinRatio
			5f,	//18	gaugeSpeedMultiplier
			0.85f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.8f	//22	tyreExplosionMult				
		};
		float[] carSettings31 = new float[]
		{
			23f, 		//0		topSpeed
			0.955f, 	//1		maxAngularVelocity
			2f, 	//2		startRotationForce
			0.88f, 	//3		mainRotatingForce
			12.5f, 	//4		slowSpeedForwardForceLimit
			7.5f, 		//5		slowSpeedForwardForce
			1f, 		//6		length
			650f,	//7		mass
			0f,	//8		centerOfMassX
			-1f,		//9		centerOfMassY
			0f,		//10	centerOfMassZ
			700f,	//11	motorTorqueDefault
			0.065f,	//12	frontStartStiffness
			1.7f,		//13	maxSize
			0.15f,	//14	helperRotationWhenThrottlingFreeMode
			600f,	//15	brakeTorque
			160f,	//16	brakeTorqueSpecial
			0.085f,	//17	brakeTorqueSpecialMinRatio
			4.75f,	//18	gaugeSpeedMultiplier
			0.875f,	//19	topSpeedWheelieRatio
			3f,		//20	wheelBurningMultiplier
			0.25f,	//21	endGameBrakeTorqueInc
			0.8f	//22	tyreExplosionMult				
		};		
		
		// brakeTorqueSpecialMinRatio 0.04 is the lowest floor in the table. At a standstill the
		// shared brake formula gives 0.04 * 150 * 4 = 24.
		float[] carSettings32 = new float[]
		{
			25f, 		//0	topSpeed
			0.84f, 		//1	maxAngularVelocity
			1.5f, 		//2	startRotationForce
			0.82f, 		//3	mainRotatingForce
			12.5f, 		//4	slowSpeedForwardForceLimit
			10f, 		//5	slowSpeedForwardForce
			1f, 		//6	length
			650f,		//7	mass
			0.01f,		//8	centerOfMassX
			-1f,		//9	centerOfMassY
			0f,			//10 centerOfMassZ
			700f,		//11 motorTorqueDefault
			0.065f,		//12 frontStartStiffness
			1.7f,		//13 maxSize
			0.16f,		//14 helperRotationWhenThrottlingFreeMode
			700f,		//15 brakeTorque
			150f,		//16 brakeTorqueSpecial
			0.04f,		//17 brakeTorqueSpecialMinRatio
			5.25f,		//18 gaugeSpeedMultiplier
			0.85f,		//19 topSpeedWheelieRatio
			3f,			//20 wheelBurningMultiplier
			0.23f,		//21 endGameBrakeTorqueInc
			0.8f		//22 tyreExplosionMult				
		};
		float[] carSettings33 = new float[]
		{
			18f, 		//0	topSpeed
			0.94f, 		//1	maxAngularVelocity
			1.25f, 		//2	startRotationForce
			1.05f, 		//3	mainRotatingForce
			12.5f, 		//4	slowSpeedForwardForceLimit
			5f, 		//5	slowSpeedForwardForce
			1f, 		//6	length
			650f,		//7	mass
			-0.01f,		//8	centerOfMassX
			-1f,		//9	centerOfMassY
			0f,			//10 centerOfMassZ
			700f,		//11 motorTorqueDefault
			0.09f,		//12 frontStartStiffness
			1.7f,		//13 maxSize
			0.06f,		//14 helperRotationWhenThrottlingFreeMode
			900f,		//15 brakeTorque
			170f,		//16 brakeTorqueSpecial
			0.1f,		//17 brakeTorqueSpecialMinRatio
			2.5f,		//18 gaugeSpeedMultiplier
			0.975f,		//19 topSpeedWheelieRatio
			0.5f,		//20 wheelBurningMultiplier
			0.35f,		//21 endGameBrakeTorqueInc
			0.8f		//22 tyreExplosionMult								
		};
		float[] carSettings34 = new float[]
		{
			25f, 		//0	topSpeed
			0.935f, 	//1	maxAngularVelocity
			2.25f, 		//2	startRotationForce
			0.865f, 	//3	mainRotatingForce
			12.5f, 		//4	slowSpeedForwardForceLimit
			10f, 		//5	slowSpeedForwardForce
			1f, 		//6	length
			650f,		//7	mass
			0.01f,		//8	centerOfMassX
			-1f,		//9	centerOfMassY
			0f,			//10 centerOfMassZ
			700f,		//11 motorTorqueDefault
			0.065f,		//12 frontStartStiffness
			1.7f,		//13 maxSize
			0.055f,		//14 helperRotationWhenThrottlingFreeMode
			700f,		//15 brakeTorque
			125f,		//16 brakeTorqueSpecial
			0.15f,		//17 brakeTorqueSpecialMinRatio
			5.25f,		//18 gaugeSpeedMultiplier
			0.85f,		//19 topSpeedWheelieRatio
			3f,			//20 wheelBurningMultiplier
			0.23f,		//21 endGameBrakeTorqueInc
			0.75f		//22 tyreExplosionMult								
		};
		float[] carSettings35 = new float[]
		{
			25f, 		//0	topSpeed
			0.885f, 	//1	maxAngularVelocity
			2.25f, 		//2	startRotationForce
			0.855f, 	//3	mainRotatingForce
			12.5f, 		//4	slowSpeedForwardForceLimit
			10f, 		//5	slowSpeedForwardForce
			1f, 		//6	length
			650f,		//7	mass
			0.01f,		//8	centerOfMassX
			-1f,		//9	centerOfMassY
			0f,			//10 centerOfMassZ
			700f,		//11 motorTorqueDefault
			0.06f,		//12 frontStartStiffness
			1.7f,		//13 maxSize
			0.09f,		//14 helperRotationWhenThrottlingFreeMode
			700f,		//15 brakeTorque
			175f,		//16 brakeTorqueSpecial
			0.125f,		//17 brakeTorqueSpecialMinRatio
			5.2f,		//18 gaugeSpeedMultiplier
			0.85f,		//19 topSpeedWheelieRatio
			3f,			//20 wheelBurningMultiplier
			0.23f,		//21 endGameBrakeTorqueInc
			0.75f		//22 tyreExplosionMult								
		};
		float[] carSettings36 = new float[]
		{
			24f, 		//0	topSpeed
			0.895f, 	//1	maxAngularVelocity
			2.25f, 		//2	startRotationForce
			0.855f, 	//3	mainRotatingForce
			12.5f, 		//4	slowSpeedForwardForceLimit
			10f, 		//5	slowSpeedForwardForce
			1f, 		//6	length
			650f,		//7	mass
			0.01f,		//8	centerOfMassX
			-1f,		//9	centerOfMassY
			0f,			//10 centerOfMassZ
			700f,		//11 motorTorqueDefault
			0.06f,		//12 frontStartStiffness
			1.7f,		//13 maxSize
			0.09f,		//14 helperRotationWhenThrottlingFreeMode
			700f,		//15 brakeTorque
			200f,		//16 brakeTorqueSpecial
			0.2f,		//17 brakeTorqueSpecialMinRatio
			5.2f,		//18 gaugeSpeedMultiplier
			0.85f,		//19 topSpeedWheelieRatio
			3f,			//20 wheelBurningMultiplier
			0.23f,		//21 endGameBrakeTorqueInc
			0.75f		//22 tyreExplosionMult								
		};
		// Rows 37, 38 and 39 differ only in topSpeed: 23, 24 and 22.
		float[] carSettings37 = new float[]
		{
			23f, 		//0	topSpeed
			0.87f, 		//1	maxAngularVelocity
			2f, 		//2	startRotationForce
			0.78f, 		//3	mainRotatingForce
			12.5f, 		//4	slowSpeedForwardForceLimit
			10f, 		//5	slowSpeedForwardForce
			1f, 		//6	length
			650f,		//7	mass
			0.02f,		//8	centerOfMassX
			-1f,		//9	centerOfMassY
			0f,			//10 centerOfMassZ
			700f,		//11 motorTorqueDefault
			0.065f,		//12 frontStartStiffness
			1.7f,		//13 maxSize
			0.175f,		//14 helperRotationWhenThrottlingFreeMode
			600f,		//15 brakeTorque
			165f,		//16 brakeTorqueSpecial
			0.1f,		//17 brakeTorqueSpecialMinRatio
			5f,			//18 gaugeSpeedMultiplier
			0.875f,		//19 topSpeedWheelieRatio
			3f,			//20 wheelBurningMultiplier
			0.25f,		//21 endGameBrakeTorqueInc
			0.8f		//22 tyreExplosionMult								
		};
		float[] carSettings38 = new float[]
		{
			24f, 		//0	topSpeed
			0.87f, 		//1	maxAngularVelocity
			2f, 		//2	startRotationForce
			0.78f, 		//3	mainRotatingForce
			12.5f, 		//4	slowSpeedForwardForceLimit
			10f, 		//5	slowSpeedForwardForce
			1f, 		//6	length
			650f,		//7	mass
			0.02f,		//8	centerOfMassX
			-1f,		//9	centerOfMassY
			0f,			//10 centerOfMassZ
			700f,		//11 motorTorqueDefault
			0.065f,		//12 frontStartStiffness
			1.7f,		//13 maxSize
			0.175f,		//14 helperRotationWhenThrottlingFreeMode
			600f,		//15 brakeTorque
			165f,		//16 brakeTorqueSpecial
			0.1f,		//17 brakeTorqueSpecialMinRatio
			5f,			//18 gaugeSpeedMultiplier
			0.875f,		//19 topSpeedWheelieRatio
			3f,			//20 wheelBurningMultiplier
			0.25f,		//21 endGameBrakeTorqueInc
			0.8f		//22 tyreExplosionMult								
		};
		float[] carSettings39 = new float[]
		{
			22f, 		//0	topSpeed
			0.87f, 		//1	maxAngularVelocity
			2f, 		//2	startRotationForce
			0.78f, 		//3	mainRotatingForce
			12.5f, 		//4	slowSpeedForwardForceLimit
			10f, 		//5	slowSpeedForwardForce
			1f, 		//6	length
			650f,		//7	mass
			0.02f,		//8	centerOfMassX
			-1f,		//9	centerOfMassY
			0f,			//10 centerOfMassZ
			700f,		//11 motorTorqueDefault
			0.065f,		//12 frontStartStiffness
			1.7f,		//13 maxSize
			0.175f,		//14 helperRotationWhenThrottlingFreeMode
			600f,		//15 brakeTorque
			165f,		//16 brakeTorqueSpecial
			0.1f,		//17 brakeTorqueSpecialMinRatio
			5f,			//18 gaugeSpeedMultiplier
			0.875f,		//19 topSpeedWheelieRatio
			3f,			//20 wheelBurningMultiplier
			0.25f,		//21 endGameBrakeTorqueInc
			0.8f		//22 tyreExplosionMult								
		};
		float[] carSettings40 = new float[]
		{
			24f, 		//0	topSpeed
			0.89f, 		//1	maxAngularVelocity
			2f, 		//2	startRotationForce
			0.8f, 		//3	mainRotatingForce
			12.5f, 		//4	slowSpeedForwardForceLimit
			15f, 		//5	slowSpeedForwardForce
			1f, 		//6	length
			650f,		//7	mass
			0.015f,		//8	centerOfMassX
			-1f,		//9	centerOfMassY
			0f,			//10 centerOfMassZ
			700f,		//11 motorTorqueDefault
			0.075f,		//12 frontStartStiffness
			1.7f,		//13 maxSize
			0.075f,		//14 helperRotationWhenThrottlingFreeMode
			650f,		//15 brakeTorque
			175f,		//16 brakeTorqueSpecial
			0.1f,		//17 brakeTorqueSpecialMinRatio
			5.45f,		//18 gaugeSpeedMultiplier
			0.725f,		//19 topSpeedWheelieRatio
			3f,			//20 wheelBurningMultiplier
			0.25f,		//21 endGameBrakeTorqueInc
			0.75f		//22 tyreExplosionMult								
		};
		float[] carSettings41 = new float[]
		{
			26f, 		//0	topSpeed
			0.885f, 	//1	maxAngularVelocity
			2.25f, 		//2	startRotationForce
			0.855f, 	//3	mainRotatingForce
			12.5f, 		//4	slowSpeedForwardForceLimit
			10f, 		//5	slowSpeedForwardForce
			1f, 		//6	length
			650f,		//7	mass
			0.01f,		//8	centerOfMassX
			-1f,		//9	centerOfMassY
			0f,			//10 centerOfMassZ
			700f,		//11 motorTorqueDefault
			0.06f,		//12 frontStartStiffness
			1.7f,		//13 maxSize
			0.09f,		//14 helperRotationWhenThrottlingFreeMode
			700f,		//15 brakeTorque
			175f,		//16 brakeTorqueSpecial
			0.125f,		//17 brakeTorqueSpecialMinRatio
			5.2f,		//18 gaugeSpeedMultiplier
			0.85f,		//19 topSpeedWheelieRatio
			3f,			//20 wheelBurningMultiplier
			0.23f,		//21 endGameBrakeTorqueInc
			0.75f		//22 tyreExplosionMult								
		};
		// Row 42 is identical to row 35, and row 41 differs from them only in topSpeed 26.
		float[] carSettings42 = new float[]
		{
			25f, 		//0	topSpeed
			0.885f, 	//1	maxAngularVelocity
			2.25f, 		//2	startRotationForce
			0.855f, 	//3	mainRotatingForce
			12.5f, 		//4	slowSpeedForwardForceLimit
			10f, 		//5	slowSpeedForwardForce
			1f, 		//6	length
			650f,		//7	mass
			0.01f,		//8	centerOfMassX
			-1f,		//9	centerOfMassY
			0f,			//10 centerOfMassZ
			700f,		//11 motorTorqueDefault
			0.06f,		//12 frontStartStiffness
			1.7f,		//13 maxSize
			0.09f,		//14 helperRotationWhenThrottlingFreeMode
			700f,		//15 brakeTorque
			175f,		//16 brakeTorqueSpecial
			0.125f,		//17 brakeTorqueSpecialMinRatio
			5.2f,		//18 gaugeSpeedMultiplier
			0.85f,		//19 topSpeedWheelieRatio
			3f,			//20 wheelBurningMultiplier
			0.23f,		//21 endGameBrakeTorqueInc
			0.75f		//22 tyreExplosionMult								
		};
		float[] carSettings43 = new float[]
		{
			24f, 		//0	topSpeed
			0.955f, 	//1	maxAngularVelocity
			2.25f, 		//2	startRotationForce
			0.89f, 		//3	mainRotatingForce
			12.5f, 		//4	slowSpeedForwardForceLimit
			10f, 		//5	slowSpeedForwardForce
			1f, 		//6	length
			650f,		//7	mass
			0.015f,		//8	centerOfMassX
			-1f,		//9	centerOfMassY
			0f,			//10 centerOfMassZ
			725f,		//11 motorTorqueDefault
			0.065f,		//12 frontStartStiffness
			1.7f,		//13 maxSize
			0.08f,		//14 helperRotationWhenThrottlingFreeMode
			450f,		//15 brakeTorque
			160f,		//16 brakeTorqueSpecial
			0.1f,		//17 brakeTorqueSpecialMinRatio
			4.75f,		//18 gaugeSpeedMultiplier
			0.85f,		//19 topSpeedWheelieRatio
			3f,			//20 wheelBurningMultiplier
			0.25f,		//21 endGameBrakeTorqueInc
			0.75f		//22 tyreExplosionMult								
		};
		
		// List position is the car index, so the Add order must match the chosenCarInd values.
		// With 44 rows, indices 0 to 43 are valid, and a larger index throws
		// ArgumentOutOfRangeException at the first lookup below.
		carSettings.Add(carSettings0);
		carSettings.Add(carSettings1);
		carSettings.Add(carSettings2);
		carSettings.Add(carSettings3);
		carSettings.Add(carSettings4);
		carSettings.Add(carSettings5);
		carSettings.Add(carSettings6);
		carSettings.Add(carSettings7);
		carSettings.Add(carSettings8);
		carSettings.Add(carSettings9);
		carSettings.Add(carSettings10);
		carSettings.Add(carSettings11);
		carSettings.Add(carSettings12);
		carSettings.Add(carSettings13);
		carSettings.Add(carSettings14);
		carSettings.Add(carSettings15);
		carSettings.Add(carSettings16);
		carSettings.Add(carSettings17);
		carSettings.Add(carSettings18);
		carSettings.Add(carSettings19);
		carSettings.Add(carSettings20);
		carSettings.Add(carSettings21);
		carSettings.Add(carSettings22);
		carSettings.Add(carSettings23);
		carSettings.Add(carSettings24);
		carSettings.Add(carSettings25);
		carSettings.Add(carSettings26);
		carSettings.Add(carSettings27);
		carSettings.Add(carSettings28);
		carSettings.Add(carSettings29);
		carSettings.Add(carSettings30);
		carSettings.Add(carSettings31);
		carSettings.Add(carSettings32);
		carSettings.Add(carSettings33);
		carSettings.Add(carSettings34);
		carSettings.Add(carSettings35);
		carSettings.Add(carSettings36);
		carSettings.Add(carSettings37);
		carSettings.Add(carSettings38);
		carSettings.Add(carSettings39);
		carSettings.Add(carSettings40);	
		carSettings.Add(carSettings41);
		carSettings.Add(carSettings42);
		carSettings.Add(carSettings43);
		
		// Bicycles locate Keskio here. A bicycle scene without that object throws at GetComponent.
		if(vehicleType == VehicleType.Bicycle)
		{
			GameObject keskio = GameObject.Find("Keskio");
			keskioHJ = (HingeJoint)keskio.GetComponent(typeof(HingeJoint));
			keskioRB = (Rigidbody)keskio.GetComponent(typeof(Rigidbody));
		}
		
		// Copies the chosen row into fields once, and later code reads the fields. The exceptions
		// are maxAngularVelocity and, in SetDefaultSettingsHelper, a few columns that are read
		// from the table again.
		topSpeed = carSettings[chosenCarInd][0];
		// Track 7 raises the angular cap by 10 %, so 0.955 becomes about 1.05.
		if(chosenTrackInd == 7)
			maxAngularVelocity = carSettings[chosenCarInd][1] * 1.1f;
		else
			maxAngularVelocity = carSettings[chosenCarInd][1];
		startRotationForce = carSettings[chosenCarInd][2];
		mainRotatingForce = carSettings[chosenCarInd][3];
		slowSpeedForwardForceLimit = carSettings[chosenCarInd][4];
		slowSpeedForwardForce = carSettings[chosenCarInd][5];
		length = carSettings[chosenCarInd][6];
		// Mass goes straight onto the rigidbody and is not kept in any field.
		rigidbody.mass = carSettings[chosenCarInd][7];
		centerOfMassX = carSettings[chosenCarInd][8];
		centerOfMassY = carSettings[chosenCarInd][9];
		centerOfMassZ = carSettings[chosenCarInd][10];
		motorTorqueDefault = carSettings[chosenCarInd][11];
		frontStartStiffness = carSettings[chosenCarInd][12];
		// Column 13 sets maxSize on both smoke prefabs, so the clones that doRearWheelBurning
		// makes later use it.
		wheelSmokeRear1Prefab.maxSize = carSettings[chosenCarInd][13];
		wheelSmokeRear2Prefab.maxSize = carSettings[chosenCarInd][13];
		helperRotationWhenThrottlingFreeMode = carSettings[chosenCarInd][14];
		brakeTorque = carSettings[chosenCarInd][15];
		brakeTorqueSpecial = carSettings[chosenCarInd][16];
		brakeTorqueSpecialMinRatio = carSettings[chosenCarInd][17];
		gaugeSpeedMultiplier = carSettings[chosenCarInd][18];
		topSpeedWheelieRatio = carSettings[chosenCarInd][19];
		wheelBurningMultiplier = carSettings[chosenCarInd][20];
		endGameBrakeTorqueInc = carSettings[chosenCarInd][21];
		tyreExplosionMult = carSettings[chosenCarInd][22];

		motorTorque = motorTorqueDefault;
		
		// Fixed tuning that is not in the table: the wheelie start height, topSpeedInWheeling and
		// the stiffness floor.
		wheelColliderFrontYLimitForStartWheeling = 10.75f;
		
		topSpeedInWheeling = 17;
		
		frontForwardFrictionMin = 0.05f;
						
		// Writes frontStartStiffness to all six front colliders before the defaults are saved
		// below, so each front default equals frontStartStiffness, times the divider on track 13.
		// WheelFrictionCurve is a struct, so each curve is copied, edited and assigned back.
		foreach(WheelCollider wc in wcFrontHelperList)
		{
			WheelFrictionCurve fc = wc.forwardFriction;
			fc.stiffness = frontStartStiffness;
			wc.forwardFriction = fc;
		}
		
		// Any track except 13 saves the rear stiffness as set on the colliders and leaves
		// frontStartStiffness as loaded, because both factors here are 1.
		if(chosenTrackInd != 13)
		{
			endGameStiffnessMax = 0.5f;
			frontStartStiffness = frontStartStiffness * 1f;
			float rearStiffnessDivider = 1f;
			wheelFrontFwFrictionDft = wheelColliderFront.forwardFriction.stiffness;
			wheelFrontHelper1FwFrictionDft = wheelColliderFrontHelper1.forwardFriction.stiffness;
			wheelFrontHelper2FwFrictionDft = wheelColliderFrontHelper2.forwardFriction.stiffness;
			wheelFrontHelper3FwFrictionDft = wheelColliderFrontHelper3.forwardFriction.stiffness;
			wheelFrontHelper4FwFrictionDft = wheelColliderFrontHelper4.forwardFriction.stiffness;
			wheelFrontHelper5FwFrictionDft = wheelColliderFrontHelper5.forwardFriction.stiffness;
			wheelRearFwFrictionDft = wheelColliderRear.forwardFriction.stiffness * rearStiffnessDivider;
			wheelRearHelper1FwFrictionDft = wheelColliderRearHelper1.forwardFriction.stiffness * rearStiffnessDivider;
			wheelRearHelper2FwFrictionDft = wheelColliderRearHelper2.forwardFriction.stiffness * rearStiffnessDivider;
			wheelRearHelper3FwFrictionDft = wheelColliderRearHelper3.forwardFriction.stiffness * rearStiffnessDivider;
			wheelRearHelper4FwFrictionDft = wheelColliderRearHelper4.forwardFriction.stiffness * rearStiffnessDivider;
			wheelRearHelper5FwFrictionDft = wheelColliderRearHelper5.forwardFriction.stiffness * rearStiffnessDivider;
		}
		else if(chosenTrackInd == 13)
		{
			if(ResourceBikeWheelType.Instance.currRearWheelType == 0)
			{
				endGameStiffnessMax = 0.4f;
				frontStartStiffness = frontStartStiffness * 0.85f;
				float frontStiffnessDivider = 0.85f;
				float rearStiffnessDivider = 0.85f;
				wheelFrontFwFrictionDft = wheelColliderFront.forwardFriction.stiffness * frontStiffnessDivider;
				wheelFrontHelper1FwFrictionDft = wheelColliderFrontHelper1.forwardFriction.stiffness * frontStiffnessDivider;
				wheelFrontHelper2FwFrictionDft = wheelColliderFrontHelper2.forwardFriction.stiffness * frontStiffnessDivider;
				wheelFrontHelper3FwFrictionDft = wheelColliderFrontHelper3.forwardFriction.stiffness * frontStiffnessDivider;
				wheelFrontHelper4FwFrictionDft = wheelColliderFrontHelper4.forwardFriction.stiffness * frontStiffnessDivider;
				wheelFrontHelper5FwFrictionDft = wheelColliderFrontHelper5.forwardFriction.stiffness * frontStiffnessDivider;
				wheelRearFwFrictionDft = wheelColliderRear.forwardFriction.stiffness * rearStiffnessDivider;
				wheelRearHelper1FwFrictionDft = wheelColliderRearHelper1.forwardFriction.stiffness * rearStiffnessDivider;
				wheelRearHelper2FwFrictionDft = wheelColliderRearHelper2.forwardFriction.stiffness * rearStiffnessDivider;
				wheelRearHelper3FwFrictionDft = wheelColliderRearHelper3.forwardFriction.stiffness * rearStiffnessDivider;
				wheelRearHelper4FwFrictionDft = wheelColliderRearHelper4.forwardFriction.stiffness * rearStiffnessDivider;
				wheelRearHelper5FwFrictionDft = wheelColliderRearHelper5.forwardFriction.stiffness * rearStiffnessDivider;
			}
			else if(ResourceBikeWheelType.Instance.currRearWheelType == 1)
			{			
				endGameStiffnessMax = 0.35f;
				frontStartStiffness = frontStartStiffness * 0.55f;
				float frontStiffnessDivider = 0.55f;
				float rearStiffnessDivider = 0.7f;
				wheelFrontFwFrictionDft = wheelColliderFront.forwardFriction.stiffness * frontStiffnessDivider;
				wheelFrontHelper1FwFrictionDft = wheelColliderFrontHelper1.forwardFriction.stiffness * frontStiffnessDivider;
				wheelFrontHelper2FwFrictionDft = wheelColliderFrontHelper2.forwardFriction.stiffness * frontStiffnessDivider;
				wheelFrontHelper3FwFrictionDft = wheelColliderFrontHelper3.forwardFriction.stiffness * frontStiffnessDivider;
				wheelFrontHelper4FwFrictionDft = wheelColliderFrontHelper4.forwardFriction.stiffness * frontStiffnessDivider;
				wheelFrontHelper5FwFrictionDft = wheelColliderFrontHelper5.forwardFriction.stiffness * frontStiffnessDivider;
				wheelRearFwFrictionDft = wheelColliderRear.forwardFriction.stiffness * rearStiffnessDivider;
				wheelRearHelper1FwFrictionDft = wheelColliderRearHelper1.forwardFriction.stiffness * rearStiffnessDivider;
				wheelRearHelper2FwFrictionDft = wheelColliderRearHelper2.forwardFriction.stiffness * rearStiffnessDivider;
				wheelRearHelper3FwFrictionDft = wheelColliderRearHelper3.forwardFriction.stiffness * rearStiffnessDivider;
				wheelRearHelper4FwFrictionDft = wheelColliderRearHelper4.forwardFriction.stiffness * rearStiffnessDivider;
				wheelRearHelper5FwFrictionDft = wheelColliderRearHelper5.forwardFriction.stiffness * rearStiffnessDivider;
			}
		}
		
		// Shifts the center of mass 0.1 toward -x before applying it, so 0.015 becomes -0.085.
		// DoBraking and the free-mode brake release restore this shifted value.
		centerOfMassX = centerOfMassX - 0.1f;
		rigidbody.centerOfMass = new Vector3(centerOfMassX,centerOfMassY,centerOfMassZ);
		
		// Applies a small standing brake on the main front collider until the first input branch
		// overrides it.
		wheelColliderFront.brakeTorque = 40;
		
		// Sets the angular speed cap. FixedUpdate recomputes it on every step from the table and
		// angularVelModulator.
		rigidbody.maxAngularVelocity = maxAngularVelocity;
		angularVelModulator = 1;
		
		burnoutVelocityLimit = 2f;
		frontStiffnessBurnout = 0.5f;
		
		// Any non-zero stored value turns engineCutOn on. A missing key reads as 0.
		if(PlayerPrefs.GetInt("EngineCutIsOn", 0) != 0)
			engineCutOn = true;
		else
			engineCutOn = false;		
	}

	/// <summary>
	/// One physics step, and its order matters. Speed is sampled, drag is set, inputs are cleared
	/// and every wheel's stiffness is reset; then the mode branch applies torque and friction,
	/// followed by the angular cap, acceleration limit, effects, sounds, the race-end check, the
	/// brake light and the burst-tyre friction. Later writes win, so the burst-tyre block replaces
	/// any rear stiffness the input branch set.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if(onMenu)
			return;
			
		velocity = rigidbody.velocity;
		velocityMagnitude = velocity.magnitude;
		
		// Uses more drag while moving toward -x (0.25) than forward (0.05), so backward rolling
		// dies out faster.
		if(velocity.x < 0)
			rigidbody.drag = 0.25f;
		else
			rigidbody.drag = 0.05f;
		
		// A burst tyre uses 0.075 in both directions, overriding the value set just above.
		if(wheelIsExploded)
			rigidbody.drag = 0.075f;
		
		brake = false;
		wheelie = false;
		throttle = false;
		jump = false;
				
		#region //FRONTSTIFFNESS
		// Restores each collider's default forward stiffness. Without this reset, the lowered or
		// raised grip from a burnout or braking step would persist after the buttons are released.
		WheelFrictionCurve fc1 = wheelColliderFront.forwardFriction;
		fc1.stiffness = wheelFrontFwFrictionDft;
		wheelColliderFront.forwardFriction = fc1;
		WheelFrictionCurve fc2 = wheelColliderFrontHelper1.forwardFriction;
		fc2.stiffness = wheelFrontHelper1FwFrictionDft;
		wheelColliderFrontHelper1.forwardFriction = fc2;
		WheelFrictionCurve fc3 = wheelColliderFrontHelper2.forwardFriction;
		fc3.stiffness = wheelFrontHelper2FwFrictionDft;
		wheelColliderFrontHelper2.forwardFriction = fc3;
		WheelFrictionCurve fc4 = wheelColliderFrontHelper3.forwardFriction;
		fc4.stiffness = wheelFrontHelper3FwFrictionDft;
		wheelColliderFrontHelper3.forwardFriction = fc4;
		WheelFrictionCurve fc5 = wheelColliderFrontHelper4.forwardFriction;
		fc5.stiffness = wheelFrontHelper4FwFrictionDft;
		wheelColliderFrontHelper4.forwardFriction = fc5;
		WheelFrictionCurve fc6 = wheelColliderFrontHelper5.forwardFriction;
		fc6.stiffness = wheelFrontHelper5FwFrictionDft;
		wheelColliderFrontHelper5.forwardFriction = fc6;
		WheelFrictionCurve fc7 = wheelColliderRear.forwardFriction;
		fc7.stiffness = wheelRearFwFrictionDft;
		wheelColliderRear.forwardFriction = fc7;
		WheelFrictionCurve fc8 = wheelColliderRearHelper1.forwardFriction;
		fc8.stiffness = wheelRearHelper1FwFrictionDft;
		wheelColliderRearHelper1.forwardFriction = fc8;
		WheelFrictionCurve fc9 = wheelColliderRearHelper2.forwardFriction;
		fc9.stiffness = wheelRearHelper2FwFrictionDft;
		wheelColliderRearHelper2.forwardFriction = fc9;
		WheelFrictionCurve fc10 = wheelColliderRearHelper3.forwardFriction;
		fc10.stiffness = wheelRearHelper3FwFrictionDft;
		wheelColliderRearHelper3.forwardFriction = fc10;
		WheelFrictionCurve fc11 = wheelColliderRearHelper4.forwardFriction;
		fc11.stiffness = wheelRearHelper4FwFrictionDft;
		wheelColliderRearHelper4.forwardFriction = fc11;
		WheelFrictionCurve fc12 = wheelColliderRearHelper5.forwardFriction;
		fc12.stiffness = wheelRearHelper5FwFrictionDft;
		wheelColliderRearHelper5.forwardFriction = fc12;
		#endregion

		
		#region //MID-AIR EXTRA ROTATION
		// Corrects rotation in mid-air. When the tilt is above 85 degrees and below 180 and the
		// player has not hit the road, torque along transform.forward grows as (z - 85) / 50 *
		// 0.5, capped at 0.25, so 105 degrees gives 0.2 and 110 or more gives 0.25, applied as a
		// velocity change.
		float minAngle1 = 85;
		
		if(((Component)this).transform.eulerAngles.z > minAngle1)
		{
			if(((Component)this).transform.eulerAngles.z < 180 && !lapTimeManager.playerHitRoad)
			{
				((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * Mathf.Clamp((((Component)this).transform.eulerAngles.z - minAngle1) / 50f * 0.5f, 0, 0.25f),ForceMode.VelocityChange);
			}			
		}		
		#endregion
		
		
		// Reads the buttons from lapTimeManager.touchManager2, and both platform branches read the
		// same five flags.
		if(inputEnabled)
		{		
			if(Application.platform != RuntimePlatform.Android)
			{
				throttle = lapTimeManager.touchManager2.btnThrottleTouched;
				brake = lapTimeManager.touchManager2.btnBrakeTouched;
				wheelie = lapTimeManager.touchManager2.btnWheelieTouched;
				jump = lapTimeManager.touchManager2.btnJumpTouched;
				engineCutSwitch = lapTimeManager.touchManager2.btnEngineCutTouched;
			}
			else if(Application.platform == RuntimePlatform.Android)
			{
				throttle = lapTimeManager.touchManager2.btnThrottleTouched;
				brake = lapTimeManager.touchManager2.btnBrakeTouched;
				wheelie = lapTimeManager.touchManager2.btnWheelieTouched;
				jump = lapTimeManager.touchManager2.btnJumpTouched;
				engineCutSwitch = lapTimeManager.touchManager2.btnEngineCutTouched;
			}		
			
			#region WHEELY OR THROTTLE FIRST TIME
			// Drives the Keskio hinge on a bicycle. In rider positions 4 to 6, or with neither
			// wheelie nor throttle held, the motor holds it (target 0, force 10000) and all of its
			// rotation is frozen. Otherwise the target follows speed as -40 * velocity.x, so 5 m/s
			// gives -200, and Z rotation is left free.
			if(vehicleType == VehicleType.Bicycle)
			{
				if(wheelie || throttle)
				{
					if(lapTimeManager.riderPositions.chosenBikerPosInd == 4 || lapTimeManager.riderPositions.chosenBikerPosInd == 5 || lapTimeManager.riderPositions.chosenBikerPosInd == 6)
					{
						int forceToPull = 10000;
						JointMotor jmt = keskioHJ.motor;
						jmt.force = forceToPull;
						keskioHJ.motor = jmt; 
						
						int vel = 0;
						JointMotor jmt2 = keskioHJ.motor;
						jmt2.targetVelocity = vel;
						keskioHJ.motor = jmt2;
						
						keskioRB.constraints = RigidbodyConstraints.FreezeRotationX
			  				| RigidbodyConstraints.FreezeRotationY
			  				| RigidbodyConstraints.FreezeRotationZ;
					}
					else
					{
						int forceToPull = 10000;
						JointMotor jmt = keskioHJ.motor;
						jmt.force = forceToPull;
						keskioHJ.motor = jmt;
						
						float targetVel = -40 * velocity.x;
						JointMotor jmt2 = keskioHJ.motor;
						jmt2.targetVelocity = targetVel;
						keskioHJ.motor = jmt2;						
						
						keskioRB.constraints = RigidbodyConstraints.FreezeRotationX
						  | RigidbodyConstraints.FreezeRotationY;
					}					
				}
				else
				{
					int forceToPull = 10000;
					JointMotor jmt = keskioHJ.motor;
					jmt.force = forceToPull;
					keskioHJ.motor = jmt;
					
					int vel = 0;
					JointMotor jmt2 = keskioHJ.motor;
					jmt2.targetVelocity = vel;
					keskioHJ.motor = jmt2;
					
					keskioRB.constraints = RigidbodyConstraints.FreezeRotationX
						  | RigidbodyConstraints.FreezeRotationY
						  | RigidbodyConstraints.FreezeRotationZ;
				}
			}

			// Free wheelie mode picks behavior from the exact button combination. Wheelie plus
			// brake, or throttle plus brake, is a burnout; wheelie alone runs DoWheelie, throttle
			// alone DoThrottle, brake alone DoBraking, and no buttons coasts. Wheelie and throttle
			// held together match none of these, so only the reset branches, jump and the speed
			// cap run.
			if(lapTimeManager.touchManager2.wheelieMode == lapTimeManager.touchManager2.wheelieModeFree)
			{	
				// Burnout. Rear brakes are released, the front brake comes from the shared speed
				// formula (v 11.5, top 23, ratio 0.1, special 160 gives 0.6 * 640 = 384), and the
				// main rear collider is driven at motorTorque * wheelBurningMultiplier. For a
				// bicycle in rider positions 4 to 6, only the front brake is set.
				if(wheelie && !throttle && brake)
				{
					NullifyRearWheelBrakeTorque();
					
					float kaasuv;
					if(vehicleType == VehicleType.Bicycle)
					{
						if(lapTimeManager.riderPositions.chosenBikerPosInd == 4 || lapTimeManager.riderPositions.chosenBikerPosInd == 5 || lapTimeManager.riderPositions.chosenBikerPosInd == 6)
						{
							wheelColliderFront.brakeTorque = Mathf.Clamp((velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio), brakeTorqueSpecialMinRatio, 1) * brakeTorqueSpecial * 4;
						}
						else
						{
							wheelColliderFront.brakeTorque = Mathf.Clamp((velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio), brakeTorqueSpecialMinRatio, 1) * brakeTorqueSpecial * 4;
							wheelColliderRear.motorTorque = motorTorque * wheelBurningMultiplier;
							// The Keskio motor target follows rear wheel spin as -rpm * 10 clamped
							// to [-550, 0], so rpm 30 gives -300 and backward spin gives 0.
							kaasuv = Mathf.Clamp(-wheelColliderRear.rpm * 10, -550, 0);
							JointMotor jmt = keskioHJ.motor;
							jmt.targetVelocity = kaasuv;
							keskioHJ.motor = jmt;	
						}
					}
					else if(vehicleType == VehicleType.Motorbike)
					{
						wheelColliderFront.brakeTorque = Mathf.Clamp((velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio), brakeTorqueSpecialMinRatio, 1) * brakeTorqueSpecial * 4;
						wheelColliderRear.motorTorque = motorTorque * wheelBurningMultiplier;
					}
					
					// With the main rear collider grounded and the main front collider or the
					// first front helper down, pushes down at a point 2 units along +x from the
					// body's local position.
					if(wheelColliderRear.isGrounded)
					{
						if(wheelColliderFront.isGrounded || wheelColliderFrontHelper1.isGrounded)
							rigidbody.AddForceAtPosition(-transform.up * 5f,((Component)this).transform.localPosition + new Vector3(2f,0,0),ForceMode.Acceleration);
					}

					// If only the rear touches, every rear collider gets 200 brake torque, which
					// overrides the release done at the start of this branch.
					if(RearWheelIsGrounded() && !FrontWheelIsGrounded())
					{
						float bakeTorq1 = 0;
						if(vehicleType == VehicleType.Bicycle) bakeTorq1 = 200;
						else if(vehicleType == VehicleType.Motorbike) bakeTorq1 = 200;
						
						foreach(WheelCollider wc in wcRearHelperList)
						{
							wc.brakeTorque = bakeTorq1;
						}
					}

					// Above burnoutVelocityLimit, front grip falls with speed as
					// frontStartStiffness * (1 - v/top), clamped to [0.05, frontStartStiffness],
					// so 0.065 at half top speed gives 0.0325 and clamps up to 0.05. At 2 m/s or
					// below it is frontStiffnessBurnout * (1 - v/2), so 1 m/s gives 0.25 and a
					// standstill gives 0.5.
					if(velocityMagnitude > burnoutVelocityLimit)
					{
						float stif1 = Mathf.Clamp(frontStartStiffness * (1f - velocityMagnitude / topSpeed), frontForwardFrictionMin, frontStartStiffness);
						WheelFrictionCurve fc = wheelColliderFront.forwardFriction;
						fc.stiffness = stif1;
						wheelColliderFront.forwardFriction = fc;
					}
					else if(velocityMagnitude <= burnoutVelocityLimit)
					{					
						float stif2 = Mathf.Clamp(frontStiffnessBurnout * (1f - velocityMagnitude / 2f), frontForwardFrictionMin, frontStiffnessBurnout);
						WheelFrictionCurve fcb = wheelColliderFront.forwardFriction;
						fcb.stiffness = stif2;
						wheelColliderFront.forwardFriction = fcb;
					}
					
					// Cuts rear grip to 1 % of its default so the rear wheel slips under the
					// burnout torque.
					float stif3 = wheelRearFwFrictionDft * 0.01f; 
					WheelFrictionCurve fcr = wheelColliderRear.forwardFriction;
					fcr.stiffness = stif3;
					wheelColliderRear.forwardFriction = fcr;
					
					// When the tilt is positive and both wheels are down, pushes along
					// transform.right by |rotation.z| * 25, so z = 0.1 gives 2.5. rotation.z is
					// the quaternion component, which equals sin(angle/2) for a pure z tilt, not
					// degrees.
					if(RearWheelIsGrounded() && FrontWheelIsGrounded())
					{
						if(rigidbody.transform.rotation.z > 0)
						rigidbody.AddForce(transform.right * Mathf.Abs(rigidbody.transform.rotation.z) * 25f, ForceMode.Acceleration);
					}
					
					// Flags the burnout for the sound helpers and arms the one-time push for when
					// it ends.
					burnoutFreeWheelieJustStopped = true;
					isBurningWheelWheelie = true;
				}
				else
				{
					// On the first step after a wheelie burnout, pushes once along transform.right
					// at acceleration 15, then clears the flag.
					if(burnoutFreeWheelieJustStopped)
					{
						burnoutFreeWheelieJustStopped = false;
						rigidbody.AddForceAtPosition(transform.right * 15f, transform.localPosition, ForceMode.Acceleration);
					}
					isBurningWheelWheelie = false;
				}
				
				// Wheelie alone. The first time, it also marks the race as started for the player
				// before DoWheelie lifts the front; without a lone wheelie, angular drag returns
				// to its Awake value.
				if(wheelie && !throttle && !brake)
				{
					if(!callThisOnlyOnce1)
					{
						callThisOnlyOnce1 = true;
						lapTimeManager.raceStartedForPlayer = true;
					}
					
					DoWheelie();
				}
				else
				{
					rigidbody.angularDrag = (float)angularDragDft;
				}
				
				// The throttle-plus-brake burnout repeats the wheelie burnout above, with the
				// rear-only brake check placed after the tilt push. It uses its own stop flag and
				// sets isBurningWheelThrottle.
				if(!wheelie && throttle && brake)
				{
					NullifyRearWheelBrakeTorque();
					
					float kaasuv;
					if(vehicleType == VehicleType.Bicycle)
					{
						if(lapTimeManager.riderPositions.chosenBikerPosInd == 4 || lapTimeManager.riderPositions.chosenBikerPosInd == 5 || lapTimeManager.riderPositions.chosenBikerPosInd == 6)
						{
							wheelColliderFront.brakeTorque = Mathf.Clamp((velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio), brakeTorqueSpecialMinRatio, 1) * brakeTorqueSpecial * 4;
						}
						else
						{
							wheelColliderFront.brakeTorque = Mathf.Clamp((velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio), brakeTorqueSpecialMinRatio, 1) * brakeTorqueSpecial * 4;
							wheelColliderRear.motorTorque = motorTorque * wheelBurningMultiplier;
							kaasuv = Mathf.Clamp(-wheelColliderRear.rpm * 10, -550, 0);
							JointMotor jmt = keskioHJ.motor;
							jmt.targetVelocity = kaasuv;
							keskioHJ.motor = jmt;	
						}
					}
					else if(vehicleType == VehicleType.Motorbike)
					{
						wheelColliderFront.brakeTorque = Mathf.Clamp((velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio), brakeTorqueSpecialMinRatio, 1) * brakeTorqueSpecial * 4;
						wheelColliderRear.motorTorque = motorTorque * wheelBurningMultiplier;
					}
					
					if(wheelColliderRear.isGrounded)
					{
						if(wheelColliderFront.isGrounded || wheelColliderFrontHelper1.isGrounded)
							rigidbody.AddForceAtPosition(-transform.up * 5f,((Component)this).transform.localPosition + new Vector3(2f,0,0),ForceMode.Acceleration);
					}

					if(velocityMagnitude > burnoutVelocityLimit)
					{
						float stif1 = Mathf.Clamp(frontStartStiffness * (1f - velocityMagnitude / topSpeed), frontForwardFrictionMin, frontStartStiffness);
						WheelFrictionCurve fc = wheelColliderFront.forwardFriction;
						fc.stiffness = stif1;
						wheelColliderFront.forwardFriction = fc;
					}
					else if(velocityMagnitude <= burnoutVelocityLimit)
					{					
						float stif2 = Mathf.Clamp(frontStiffnessBurnout * (1f - velocityMagnitude / 2f), frontForwardFrictionMin, frontStiffnessBurnout);
						WheelFrictionCurve fcb = wheelColliderFront.forwardFriction;
						fcb.stiffness = stif2;
						wheelColliderFront.forwardFriction = fcb;
					}
					
					float stif3 = wheelRearFwFrictionDft * 0.01f; 
					WheelFrictionCurve fcr = wheelColliderRear.forwardFriction;
					fcr.stiffness = stif3;
					wheelColliderRear.forwardFriction = fcr;
					
					if(RearWheelIsGrounded() && FrontWheelIsGrounded())
					{
						if(rigidbody.transform.rotation.z > 0)
						rigidbody.AddForce(transform.right * Mathf.Abs(rigidbody.transform.rotation.z) * 25f, ForceMode.Acceleration);
					}

					if(RearWheelIsGrounded() && !FrontWheelIsGrounded())
					{
						float bakeTorq1 = 0;
						if(vehicleType == VehicleType.Bicycle) bakeTorq1 = 200;
						else if(vehicleType == VehicleType.Motorbike) bakeTorq1 = 200;
						
						foreach(WheelCollider wc in wcRearHelperList)
						{
							wc.brakeTorque = bakeTorq1;
						}
					}
					
					burnoutFreeThrottleJustStopped = true;
					isBurningWheelThrottle = true;
				}
				else
				{
					if(burnoutFreeThrottleJustStopped)
					{
						burnoutFreeThrottleJustStopped = false;
						rigidbody.AddForceAtPosition(transform.right * 15f, transform.localPosition, ForceMode.Acceleration);
					}
					isBurningWheelThrottle = false;
				}
				// Throttle alone: sets the race-start latch, releases all brakes, and lets
				// DoThrottle drive the rear. With the main rear collider grounded, it also pushes
				// down 2 units behind the body's local position, scaled by 1 - v/top, so the push
				// is 3 at a standstill and 0 at top speed.
				if(!wheelie && throttle && !brake)
				{
					if(!callThisOnlyOnce1)
					{
						callThisOnlyOnce1 = true;
						lapTimeManager.raceStartedForPlayer = true;
					}
					NullifyBrakeTorque();
					DoThrottle();
					
					if(wheelColliderRear.isGrounded)
					rigidbody.AddForceAtPosition(-transform.up * 3f * Mathf.Clamp01(1 - velocityMagnitude / topSpeed),((Component)this).transform.localPosition - new Vector3(2f,0,0),ForceMode.Acceleration);				
				}
				// Brake alone. The start x is recorded once per press so DoBraking can measure the
				// distance braked.
				if(!wheelie && !throttle && brake)
				{				
					if(!isSetbrakingStartDist)
					{
						isSetbrakingStartDist = true;
						brakingStartDist = transform.position.x;
					}
					DoBraking();
				} 
				
				// While the brake is up, the press start and the shift latch are cleared and the
				// shifted center of mass from Start is reapplied on every step.
				if(!brake)
				{
					isSetbrakingStartDist = false;
					nytkaysStarted = false;
					rigidbody.centerOfMass = new Vector3(centerOfMassX,centerOfMassY,centerOfMassZ);
				}  
				
				// No buttons: removes motor and brake torque, after which SlowdownFreeMode may add
				// a light brake.
				if(!wheelie && !throttle && !brake)
				{
					NullifyMotorTorque();
					NullifyBrakeTorque();
					SlowdownFreeMode();
				}
				
				// Jump starts only on the press edge. StartCoroutine runs Jump up to its first
				// yield at once, so jumping is already true before the speed cap below is checked.
				if(jump)
				{
					if(!oneJumpClick)
					{
						oneJumpClick = true;
						StartCoroutine(Jump());
					}
				}
				else if(!jump)
				{
					oneJumpClick = false;
				}
				
				// Skips the speed cap during the 0.5 s jump so the added vertical speed is not
				// clamped away.
				if(!jumping)RestrictTopSpeed();
			}
			else if(lapTimeManager.touchManager2.wheelieMode == lapTimeManager.touchManager2.wheelieModeNormal)
			{
				// Normal wheelie mode reads only wheelie and brake, and the throttle button drives
				// nothing in this branch. Rear brake torque is released at the top of every step,
				// so only the front brake carries over from the previous step.
				NullifyRearWheelBrakeTorque();
				
				//WHEELIE AND BRAKE
				if(wheelie && brake)
				{
					// Wheelie plus brake burnout, the same as in free mode but without the
					// rider-position exception for bicycles.
					float kaasuv;
					if(vehicleType == VehicleType.Bicycle)
					{
						wheelColliderFront.brakeTorque = Mathf.Clamp((velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio), brakeTorqueSpecialMinRatio, 1) * brakeTorqueSpecial * 4;
						wheelColliderRear.motorTorque = motorTorque * wheelBurningMultiplier;
						kaasuv = Mathf.Clamp(-wheelColliderRear.rpm * 10, -550, 0);
						JointMotor jmt = keskioHJ.motor;
						jmt.targetVelocity = kaasuv;
						keskioHJ.motor = jmt;											
					}
					else if(vehicleType == VehicleType.Motorbike)
					{
						wheelColliderFront.brakeTorque = Mathf.Clamp((velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio), brakeTorqueSpecialMinRatio, 1) * brakeTorqueSpecial * 4;
						wheelColliderRear.motorTorque = motorTorque * wheelBurningMultiplier;
					}
					
					if(wheelColliderRear.isGrounded)
					{
						if(wheelColliderFront.isGrounded || wheelColliderFrontHelper1.isGrounded)
							rigidbody.AddForceAtPosition(-transform.up * 5f,((Component)this).transform.localPosition + new Vector3(2f,0,0),ForceMode.Acceleration);
					}
					
					if(RearWheelIsGrounded() && !FrontWheelIsGrounded())
					{
						float bakeTorq1 = 0;
						if(vehicleType == VehicleType.Bicycle) bakeTorq1 = 200;
						else if(vehicleType == VehicleType.Motorbike) bakeTorq1 = 200;
						
						foreach(WheelCollider wc in wcRearHelperList)
						{
							wc.brakeTorque = bakeTorq1;
						}
					}

					if(velocityMagnitude > burnoutVelocityLimit)
					{
						float stif1 = Mathf.Clamp(frontStartStiffness * (1f - velocityMagnitude / topSpeed), frontForwardFrictionMin, frontStartStiffness);
						WheelFrictionCurve fc = wheelColliderFront.forwardFriction;
						fc.stiffness = stif1;
						wheelColliderFront.forwardFriction = fc;
					}
					else if(velocityMagnitude <= burnoutVelocityLimit)
					{					
						float stif2 = Mathf.Clamp(frontStiffnessBurnout * (1f - velocityMagnitude / 2f), frontForwardFrictionMin, frontStiffnessBurnout);
						WheelFrictionCurve fcb = wheelColliderFront.forwardFriction;
						fcb.stiffness = stif2;
						wheelColliderFront.forwardFriction = fcb;
					}
					
					float stif3 = wheelRearFwFrictionDft * 0.01f; 
					WheelFrictionCurve fcr = wheelColliderRear.forwardFriction;
					fcr.stiffness = stif3;
					wheelColliderRear.forwardFriction = fcr;
					
					if(RearWheelIsGrounded() && FrontWheelIsGrounded())
					{
						if(rigidbody.transform.rotation.z > 0)
						rigidbody.AddForce(transform.right * Mathf.Abs(rigidbody.transform.rotation.z) * 25f, ForceMode.Acceleration);
					}
					
					burnoutNormalWheelieJustStopped = true;
					isBurningWheelWheelie = true;
				}
				else
				{
					if(burnoutNormalWheelieJustStopped)
					{
						burnoutNormalWheelieJustStopped = false;
						rigidbody.AddForceAtPosition(transform.right * 15f, transform.localPosition, ForceMode.Acceleration);
					}
					isBurningWheelWheelie = false;
				}

				//WHEELIE
				if(wheelie && !brake)
				{
					// The race starts on the first wheelie step in which the main front collider
					// is airborne and above y 10.75. StartGame also records the timer start.
					if(!callThisOnlyOnce1 && !wheelColliderFront.isGrounded)
					{
						if (wheelColliderFront.transform.position.y > wheelColliderFrontYLimitForStartWheeling)
						{
							callThisOnlyOnce1 = true;
							StartGame();
						}
					}
						
					DoWheelie();
				}
				else
				{
					rigidbody.angularDrag = (float)angularDragDft;
				}			
				
				//BRAKE
				if(!wheelie && brake)
				{
					DoBraking();
				}		

				// No wheelie and no brake: coasts with a fixed 20 brake on both main colliders
				// when both are grounded.
				if(!wheelie && !brake)
				{
					NullifyMotorTorque();
					NullifyBrakeTorque();
					SlowdownNormalMode();
				}

				if(jump)
				{
					if(!oneJumpClick)
					{
						oneJumpClick = true;
						StartCoroutine(Jump());
					}
				}
				else if(!jump)
				{
					oneJumpClick = false;
				}						
				
				if(!jumping)RestrictTopSpeed();
			}
			#endregion
		}
		else if(!inputEnabled)
		{
			// Input is disabled because the run has ended, so SlowDown brings the bike to a stop.
			SlowDown();
		}
		
		#region Extra Rotations
		// Without a wheelie and with the main front collider airborne, the angular cap drops to 90
		// % of the table value. This recomputation replaces whatever Start or
		// SetDefaultSettingsHelper stored, and angularVelModulator then scales the result.
		if(!wheelie && !wheelColliderFront.isGrounded)
		{
			maxAngularVelocity = carSettings[chosenCarInd][1]*0.9f;
		}
		else
		{
			maxAngularVelocity = carSettings[chosenCarInd][1];
		}		
		
		rigidbody.maxAngularVelocity = maxAngularVelocity * angularVelModulator;
		
		//RESTRICT MOTORBIKE STARING FALING AND GANING EXTRA VELOCITY
		if(!brake && !wheelColliderFront.isGrounded)
		{
			// Sets a small brake of 5 on every front collider while the front is up and the brake
			// is not pressed.
			foreach(WheelCollider wc in wcFrontHelperList)
			{
				wc.brakeTorque = 5f;
			}
		}
		
		#endregion
		
		// Shared steps that run in a fixed order after the input branch and read the flags,
		// torques and velocity it left.
		RestrictTooFastAccelerations();
		
		HoldBikerUp();
		
		doRearWheelParticlesDust();
		
		doRearWheelParticlesDirt();
		
		doKipinointi();
		
		doRearWheelBurning();
		
		doExhaustParticles();
		
		DoDropBikerAndPassenger();
		
		DoTailReduceAndDrop();
		
		// touchManager2.sfx switches every loop between its play logic and its stop logic.
		if(lapTimeManager.touchManager2.sfx)
		{
			DoBurningWheelSound();
			DoScrapingSound();
			DoStartSkidSound();
			DoReturnToGroundSkidding();
			DoBicycleSound();
			DoBrakingSound();
			DoScrapingRimSound();
		}
		else
		{
			StopBurningWheelSound();
			StopScrapingSound();
			StopStartSkidSound();
			StopReturnToGroundSkidding();
			StopBicycleSound();
			StopBrakingSound();
			StopScrapingRimSound();
		}

		// Touching down with the main front collider ends the run in normal mode only, because
		// EndGame2 returns at once in free mode.
		if(wheelColliderFront.isGrounded)
			EndGame2();
		
		// The brake light shows while braking, unless bikeTailScript reports hasTail, removeTail
		// and brakeLightIsInTail all true.
		if(brake)
		{
			if(lapTimeManager.bikeTailScript.hasTail && lapTimeManager.bikeTailScript.removeTail && lapTimeManager.bikeTailScript.brakeLightIsInTail)
			{
				brakingLightRend.renderer.enabled = false;
			}
			else
			{
				brakingLightRend.renderer.enabled = true;
			}
		}
		else
		{
			brakingLightRend.renderer.enabled = false;
		}		

		//EXPLODED WHEEL DRAG
		if(wheelIsExploded)
		{
			// Burst tyre with the brake alone: rear stiffness becomes ten times its default,
			// raised further when tilted negative by 1 + |z| * 3, so z = -0.2 gives 1.6 and 16
			// times the default. This runs after DoBraking and replaces the rear friction it set.
			if(brake && !wheelie && !throttle)
			{
				float tyreMultExplosion = 10f;
				
				float rearDragAddMult1 = 1;
				
				if(rigidbody.transform.rotation.z < 0)
				{
					rearDragAddMult1 = 1 + Mathf.Abs(rigidbody.transform.rotation.z) * 3;
				}
				else
				{
					rearDragAddMult1 = 1;
				}
				
				float stif1 = wheelRearFwFrictionDft * tyreMultExplosion * rearDragAddMult1;
				WheelFrictionCurve fc = wheelColliderRear.forwardFriction;
				fc.stiffness = stif1;
				wheelColliderRear.forwardFriction = fc;
				float stif2 = wheelRearHelper1FwFrictionDft * tyreMultExplosion * rearDragAddMult1;
				WheelFrictionCurve fcb = wheelColliderRearHelper1.forwardFriction;
				fcb.stiffness = stif2;
				wheelColliderRearHelper1.forwardFriction = fcb;
				float stif3 = wheelRearHelper2FwFrictionDft * tyreMultExplosion * rearDragAddMult1;
				WheelFrictionCurve fcc = wheelColliderRearHelper2.forwardFriction;
				fcc.stiffness = stif3;
				wheelColliderRearHelper2.forwardFriction = fcc;
				float stif4 = wheelRearHelper3FwFrictionDft * tyreMultExplosion * rearDragAddMult1;
				WheelFrictionCurve fcd = wheelColliderRearHelper3.forwardFriction;
				fcd.stiffness = stif4;
				wheelColliderRearHelper3.forwardFriction = fcd;
				float stif5 = wheelRearHelper4FwFrictionDft * tyreMultExplosion * rearDragAddMult1;
				WheelFrictionCurve fce = wheelColliderRearHelper4.forwardFriction;
				fce.stiffness = stif5;
				wheelColliderRearHelper4.forwardFriction = fce;
				float stif6 = wheelRearHelper5FwFrictionDft * tyreMultExplosion * rearDragAddMult1;
				WheelFrictionCurve fcf = wheelColliderRearHelper5.forwardFriction;
				fcf.stiffness = stif6;
				wheelColliderRearHelper5.forwardFriction = fcf;
			}
			else if(!brake)
			{
				// Burst tyre without the brake: rear stiffness returns to its default, repeating
				// the reset from the top of the step after the input branch changed it.
				float tyreMultExplosion = 1f;
				float stif1 = wheelRearFwFrictionDft * tyreMultExplosion;
				WheelFrictionCurve fc = wheelColliderRear.forwardFriction;
				fc.stiffness = stif1;
				wheelColliderRear.forwardFriction = fc;
				float stif2 = wheelRearHelper1FwFrictionDft * tyreMultExplosion;
				WheelFrictionCurve fcb = wheelColliderRearHelper1.forwardFriction;
				fcb.stiffness = stif2;
				wheelColliderRearHelper1.forwardFriction = fcb;
				float stif3 = wheelRearHelper2FwFrictionDft * tyreMultExplosion;
				WheelFrictionCurve fcc = wheelColliderRearHelper2.forwardFriction;
				fcc.stiffness = stif3;
				wheelColliderRearHelper2.forwardFriction = fcc;
				float stif4 = wheelRearHelper3FwFrictionDft * tyreMultExplosion;
				WheelFrictionCurve fcd = wheelColliderRearHelper3.forwardFriction;
				fcd.stiffness = stif4;
				wheelColliderRearHelper3.forwardFriction = fcd;
				float stif5 = wheelRearHelper4FwFrictionDft * tyreMultExplosion;
				WheelFrictionCurve fce = wheelColliderRearHelper4.forwardFriction;
				fce.stiffness = stif5;
				wheelColliderRearHelper4.forwardFriction = fce;
				float stif6 = wheelRearHelper5FwFrictionDft * tyreMultExplosion;
				WheelFrictionCurve fcf = wheelColliderRearHelper5.forwardFriction;
				fcf.stiffness = stif6;
				wheelColliderRearHelper5.forwardFriction = fcf;
			}			
			
			//brake lift on exploded
			if(brake && wheelie || brake && throttle)
			{
				// Brake with wheelie or throttle on a burst tyre, with zero or negative tilt:
				// front stiffness becomes 50 * frontStartStiffness * |z|. With z = -0.1 and 0.065
				// this gives 0.325, and z = 0 gives 0.
				if(rigidbody.transform.rotation.z <= 0)
				{
					float stif1 = frontStartStiffness * 50f * Mathf.Abs(rigidbody.transform.rotation.z);
					WheelFrictionCurve fc = wheelColliderFront.forwardFriction;
					fc.stiffness = stif1;
					wheelColliderFront.forwardFriction = fc;
				}
			}		
		}
	}
	
	/// <summary>
	/// Wears a breakable tail while kipinoi is true. Each step multiplies its local y scale by the
	/// car's arrReduceDecTail entry and, except for car 21, lowers its local rotation quaternion's
	/// z by arrRotationDecTail; with a factor of 0.99 the scale halves in about 69 steps. Below
	/// arrLimitDropTail, SetSparkleCollPos is called with this object and tailIsDropped latches,
	/// ending further changes.
	/// </summary>
	public virtual void DoTailReduceAndDrop()
	{
		if(lapTimeManager.bikeTailScript.tailBreakable && !tailIsDropped)
		{
			if(kipinoi)
			{
				if(lapTimeManager.bikeTailScript.hasTail && !lapTimeManager.bikeTailScript.removeTail)
				{
					if(lapTimeManager.bikeTailScript.tail.transform.localScale.y > 0)
					{
						float res1 = lapTimeManager.bikeTailScript.tail.transform.localScale.y * lapTimeManager.bikeTailScript.arrReduceDecTail[chosenCarInd];
						Vector3 sctl1 = lapTimeManager.bikeTailScript.tail.transform.localScale;
						sctl1.y = res1;
						lapTimeManager.bikeTailScript.tail.transform.localScale = sctl1;
					}	
			
					if(chosenCarInd != 21)
					{
						float res = lapTimeManager.bikeTailScript.tail.transform.localRotation.z - lapTimeManager.bikeTailScript.arrRotationDecTail[chosenCarInd];
						Quaternion tailLocRot = lapTimeManager.bikeTailScript.tail.transform.localRotation;
						tailLocRot.z = res;
						lapTimeManager.bikeTailScript.tail.transform.localRotation = tailLocRot;
					}
				}
				
				if(lapTimeManager.bikeTailScript.tail.transform.localScale.y < lapTimeManager.bikeTailScript.arrLimitDropTail[chosenCarInd])
				{
					lapTimeManager.bikeTailScript.SetSparkleCollPos(this.gameObject);
					tailIsDropped = true;
				}
			}		
		}		
	}
	
	/// <summary>
	/// Rim scrape loop for a burst tyre while any rear collider is grounded. Volume is 0.25 during
	/// a burnout; at 0.25 m/s or more it is 3 * 0.25 * v/top capped at 0.25, which it reaches at
	/// one third of top speed, and slower speeds use the scale without the 3. Playback starts at a
	/// random offset of up to 1 s.
	/// </summary>
	public virtual void DoScrapingRimSound()
	{
		if(wheelIsExploded)
		{
			if(scrapeLoopRimAS != null)
			{
				if(RearWheelIsGrounded())
				{
					float scrapeVol = 0.25f;
					if(isBurningWheelWheelie || isBurningWheelThrottle)
					{
						scrapeLoopRimAS.volume = scrapeVol;
					}
					else if(velocityMagnitude >= 0.25f)
					{
						scrapeLoopRimAS.volume = Mathf.Clamp(velocityMagnitude / topSpeed * scrapeVol * 3f, 0, scrapeVol);
					}
					else
					{
						scrapeLoopRimAS.volume = Mathf.Clamp(velocityMagnitude / topSpeed * scrapeVol, 0, scrapeVol);
					}
					
					if(!scrapeLoopRimAS.isPlaying)
					{
						scrapeLoopRimAS.time = UnityEngine.Random.Range(0f, 1f);
						scrapeLoopRimAS.Play();
					}
				}
				else
				{
					scrapeLoopRimAS.Stop();				
				}
			}
		}
	}
	
	/// <summary>
	/// Each Stop... method stops its loop only if it is playing and returns early when the source
	/// was never found.
	/// </summary>
	public virtual void StopScrapingRimSound()
	{
		if(scrapeLoopRimAS == null)
			return;
		if(scrapeLoopRimAS.isPlaying) scrapeLoopRimAS.Stop();
	}
	
	/// <summary>
	/// Braking squeal while the brake is held and either wheel touches the ground. Volume is v/top
	/// * 0.05 for bicycles (max 0.05) and v/top * 0.2 for motorbikes (max 0.2), and it is muted
	/// below 5 m/s while the loop keeps playing.
	/// </summary>
	public virtual void DoBrakingSound()
	{
		if(brake && (FrontWheelIsGrounded() || RearWheelIsGrounded()))
		{
			if(brakingAS != null)
			{
				if(!brakingAS.isPlaying)
				{
					brakingAS.time = UnityEngine.Random.Range(0f, 1f);	
					brakingAS.Play();
				}
				
				if(vehicleType == VehicleType.Bicycle)
					brakingAS.volume = Mathf.Clamp(velocityMagnitude / topSpeed * 0.05f, 0f, 0.05f);
				else if(vehicleType == VehicleType.Motorbike)
					brakingAS.volume = Mathf.Clamp(velocityMagnitude / topSpeed * 0.2f, 0f, 0.2f);
				
				if(velocityMagnitude < 5f)
					brakingAS.volume = 0f;
			}
		}
		else
		{
			if(brakingAS != null && brakingAS.isPlaying)
				brakingAS.Stop();
		}
	}
	
	public virtual void StopBrakingSound()
	{
		if(brakingAS == null)
			return;
		if(brakingAS.isPlaying) brakingAS.Stop();
	}
	
	/// <summary>
	/// Bicycle only. With throttle or wheelie, rider positions 4 to 6 play the free-wheel loop and
	/// other positions play the pedalling loop at v/top * 0.7 kept within [0.2, 0.7]. With no
	/// input, the free-wheel loop plays at v/top * 0.65 with pitch v/top clamped to [0.35, 1], so
	/// half top speed gives volume 0.325 and pitch 0.5.
	/// </summary>
	public virtual void DoBicycleSound()
	{
		if(bicyclePedallingLoop1AS == null || bicycleFreeLoop1AS == null)
			return;
	
		if(vehicleType == VehicleType.Bicycle)
		{
			if(throttle || wheelie)
			{	
				if(lapTimeManager.riderPositions.chosenBikerPosInd == 4 ||
					lapTimeManager.riderPositions.chosenBikerPosInd == 5 ||
					lapTimeManager.riderPositions.chosenBikerPosInd == 6
				)
				{		
					bicyclePedallingLoop1AS.Stop();
					
					if(!bicycleFreeLoop1AS.isPlaying)
					{
						bicycleFreeLoop1AS.time = UnityEngine.Random.Range(0f, 1f);
						bicycleFreeLoop1AS.Play();
					}
					
					bicycleFreeLoop1AS.volume = Mathf.Clamp(velocityMagnitude / topSpeed * 0.65f, 0f, 0.65f);
					bicycleFreeLoop1AS.pitch = Mathf.Clamp(velocityMagnitude / topSpeed, 0.35f, 1f);
				}
				else
				{
					// The free-wheel loop is stopped only when pedalling starts, which is inside
					// the not-playing check.
					if(!bicyclePedallingLoop1AS.isPlaying)
					{
						bicycleFreeLoop1AS.Stop();
						
						bicyclePedallingLoop1AS.time = UnityEngine.Random.Range(0f, 1f);
						bicyclePedallingLoop1AS.Play();
					}
					
					bicyclePedallingLoop1AS.volume = Mathf.Clamp(velocityMagnitude / topSpeed * 0.7f, 0.2f, 0.7f);
				}
			}
			else //no wheelyng or throttling
			{
				bicyclePedallingLoop1AS.Stop();
				
				if(!bicycleFreeLoop1AS.isPlaying)
				{
					bicycleFreeLoop1AS.time = UnityEngine.Random.Range(0f, 1f);
					bicycleFreeLoop1AS.Play();
				}
				
				bicycleFreeLoop1AS.volume = Mathf.Clamp(velocityMagnitude / topSpeed * 0.65f, 0f, 0.65f);
				bicycleFreeLoop1AS.pitch = Mathf.Clamp(velocityMagnitude / topSpeed, 0.35f, 1f);
			}
		}			
	}
	
	public virtual void StopBicycleSound()
	{
		if(bicyclePedallingLoop1AS == null || bicycleFreeLoop1AS == null)
			return;
			
		if(bicyclePedallingLoop1AS.isPlaying) bicyclePedallingLoop1AS.Stop();
		if(bicycleFreeLoop1AS.isPlaying) bicycleFreeLoop1AS.Stop();
	}
	
	/// <summary>
	/// Landing skid. On the first step the rear touches after being airborne, it stores the time
	/// and a random volume from speed and engine sound; for motorbike sound 0 at half top speed
	/// this is 0.5 * 0.6 * 0.5..1, or 0.15 to 0.3. For 0.1 s after landing, while throttle or
	/// wheelie is held, the volume drops by a quarter per step as the loop plays, and afterwards it
	/// stops and resets to 0.
	/// </summary>
	public virtual void DoReturnToGroundSkidding()
	{
		if(skidLoop3AS == null)
			return;
			
		if(RearWheelIsGrounded())
		{
			if(!returnedToGround)
			{
				returnedToGround = true;
				returnedToGroundTime = Time.time;
				
				if(vehicleType == VehicleType.Bicycle)
				{
					skidLoop3AS.volume = Mathf.Clamp(velocityMagnitude / topSpeed * 0.05f * UnityEngine.Random.Range(0.5f, 1f), 0f, 0.05f);
				}
				else if(vehicleType == VehicleType.Motorbike)
				{
					if(chosenEngineSound == 0)
						skidLoop3AS.volume = Mathf.Clamp(velocityMagnitude / topSpeed * 0.6f * UnityEngine.Random.Range(0.5f, 1f), 0f, 0.5f);
					else if(chosenEngineSound == 1)
						skidLoop3AS.volume = Mathf.Clamp(velocityMagnitude / topSpeed * 0.3f * UnityEngine.Random.Range(0.5f, 1f), 0f, 0.2f);
					else if(chosenEngineSound == 2)
						skidLoop3AS.volume = Mathf.Clamp(velocityMagnitude / topSpeed * 0.4f * UnityEngine.Random.Range(0.5f, 1f), 0f, 0.3f);
					else if(chosenEngineSound == 3)
						skidLoop3AS.volume = Mathf.Clamp(velocityMagnitude / topSpeed * 0.3f * UnityEngine.Random.Range(0.5f, 1f), 0f, 0.2f);
				}
			}
			
			if((throttle || wheelie) && returnedToGround && Time.time - returnedToGroundTime < 0.1f)
			{
				skidLoop3AS.volume = Mathf.Clamp(skidLoop3AS.volume * 0.75f, 0f, 0.6f);
				
				if(skidLoop3AS != null)
				{						
					if(!skidLoop3AS.isPlaying)
					{
						skidLoop3AS.time = UnityEngine.Random.Range(0f, 1f);
						skidLoop3AS.Play();
					}
				}
			}
			else
			{
				skidLoop3AS.Stop();
				skidLoop3AS.volume = 0;
			}
		}
		else
		{
			returnedToGround = false;
			skidLoop3AS.Stop();
			skidLoop3AS.volume = 0;
		}
	}
	
	public virtual void StopReturnToGroundSkidding()
	{
		if(skidLoop3AS == null)
			return;
		if(skidLoop3AS.isPlaying) skidLoop3AS.Stop();
	}
	
	/// <summary>
	/// Wheel-spin squeal when throttling slowly with the rear grounded, below a threshold drawn
	/// fresh each step between 4 and 6. The first such step picks a volume from 0.05 to 0.1, and
	/// each step lowers it by 0.01, so 0.08 fades out in 8 steps. Any other state stops the loop
	/// and rearms the latch, and bicycles in rider positions 4 to 6 return first.
	/// </summary>
	public virtual void DoStartSkidSound()
	{
		if(skidLoop2AS == null)
			return;
			
		if(vehicleType == VehicleType.Bicycle)
			if(lapTimeManager.riderPositions.chosenBikerPosInd == 4 ||
				lapTimeManager.riderPositions.chosenBikerPosInd == 5 ||
				lapTimeManager.riderPositions.chosenBikerPosInd == 6
			  )
				return;
		
		if(RearWheelIsGrounded())
		{
			if(throttle && velocityMagnitude < UnityEngine.Random.Range(4f, 6f))
			{
				if(!throttlingStartedAtSlowSpeedFirstTime)
				{
					throttlingStartedAtSlowSpeedFirstTime = true;
					
					if(vehicleType == VehicleType.Bicycle)
						skidLoop2AS.volume = UnityEngine.Random.Range(0.05f, 0.1f);
					else if(vehicleType == VehicleType.Motorbike)
						skidLoop2AS.volume = UnityEngine.Random.Range(0.05f, 0.1f);
				}				
				
				skidLoop2AS.volume = Mathf.Clamp(skidLoop2AS.volume - 0.01f, 0f, 0.1f);
				
				if(!skidLoop2AS.isPlaying)
				{
					skidLoop2AS.time = UnityEngine.Random.Range(0f, 1f);
					skidLoop2AS.Play();
				}
			}
			else
			{
				skidLoop2AS.Stop();
				skidLoop2AS.volume = 0;
				throttlingStartedAtSlowSpeedFirstTime = false;
			}
		}
		else
		{
			skidLoop2AS.Stop();
			skidLoop2AS.volume = 0;
			throttlingStartedAtSlowSpeedFirstTime = false;
		}
	}
	
	public virtual void StopStartSkidSound()
	{
		if(skidLoop2AS == null)
			return;
		if(skidLoop2AS.isPlaying) skidLoop2AS.Stop();
	}
	
	/// <summary>
	/// Scrape loop while kipinoi is true. Volume is v/top * 0.35, or 0.3 for engine sound 3, so
	/// half top speed gives 0.175; for engine sound values outside 0 to 3 the volume is left
	/// unchanged.
	/// </summary>
	public virtual void DoScrapingSound()
	{
		if(scrapeLoop1AS == null)
			return;
		if(kipinoi)
		{
			if(chosenEngineSound == 0)
				scrapeLoop1AS.volume = Mathf.Clamp01(velocityMagnitude / topSpeed * 0.35f);
			else if(chosenEngineSound == 1)
				scrapeLoop1AS.volume = Mathf.Clamp01(velocityMagnitude / topSpeed * 0.35f);
			else if(chosenEngineSound == 2)
				scrapeLoop1AS.volume = Mathf.Clamp01(velocityMagnitude / topSpeed * 0.35f);
			else if(chosenEngineSound == 3)
				scrapeLoop1AS.volume = Mathf.Clamp01(velocityMagnitude / topSpeed * 0.3f);
		
			if(!scrapeLoop1AS.isPlaying)
			{
				scrapeLoop1AS.time = UnityEngine.Random.Range(0f, 1f);
				scrapeLoop1AS.Play();
			}
		}
		else
		{
			scrapeLoop1AS.Stop();			
		}
	}
	
	public virtual void StopScrapingSound()
	{
		if(scrapeLoop1AS == null)
			return;
		if(scrapeLoop1AS.isPlaying) scrapeLoop1AS.Stop();
	}
	
	/// <summary>
	/// Burnout squeal with both wheels grounded and a burnout flag set. Volume rises by 0.005 per
	/// step to 0.1 on a bicycle or 0.4 on a motorbike, so a motorbike reaches full volume after 80
	/// steps. It is silent on a burst tyre or in any other state, and resetting the volume to 0
	/// makes the next burnout fade in again.
	/// </summary>
	public virtual void DoBurningWheelSound()
	{
		if(skidLoop1AS == null)
			return;
		
		if(wheelIsExploded)
		{
			skidLoop1AS.Stop();
			skidLoop1AS.volume = 0;
		}
		else
		{
			if(RearWheelIsGrounded() && FrontWheelIsGrounded())
			{
				if(isBurningWheelThrottle || isBurningWheelWheelie)
				{
					if(vehicleType == VehicleType.Bicycle)
						skidLoop1AS.volume = Mathf.Clamp(skidLoop1AS.volume + 0.005f, 0f, 0.1f);
					else if(vehicleType == VehicleType.Motorbike)
						skidLoop1AS.volume = Mathf.Clamp(skidLoop1AS.volume + 0.005f, 0f, 0.4f);
					
					if(!skidLoop1AS.isPlaying)
					{
						skidLoop1AS.time = UnityEngine.Random.Range(0f, 1f);
						skidLoop1AS.Play();
					}
				}
				else
				{
					skidLoop1AS.Stop();
					skidLoop1AS.volume = 0;	
				}
			}
			else
			{
				skidLoop1AS.Stop();
				skidLoop1AS.volume = 0;
			}
		}
	}
	
	public virtual void StopBurningWheelSound()
	{
		if(skidLoop1AS == null)
			return;
		if(skidLoop1AS.isPlaying) skidLoop1AS.Stop();
	}
	
	/// <summary>
	/// Has an empty body in this class.
	/// </summary>
	public virtual void doAngularVelocityChanges()
	{
	}
	
	/// <summary>
	/// Detects a sudden stop, when velocity.x falls by more than 10 between consecutive steps (15
	/// to 4 qualifies), and only before the race has finished. The rider pose object is hidden and
	/// its ragdoll is detached, placed 0.3 higher with the pose's rotation and body velocity, then
	/// kicked; Random.Range(8, 12) with integers yields 8 to 11 on x and y. The camera then follows
	/// the biker ragdoll and EndGame runs, so the finished flag prevents a second drop.
	/// </summary>
	public virtual void DoDropBikerAndPassenger()
	{
		if(prevVelocityX - velocity.x > 10 && !lapTimeManager.raceFinishedForPlayer)
		{
			object fromPos1 = null;
			object fromPos2 = null;
			object lastVelocity1 = null;
			
			object fromPos3 = null;
			object fromPos4 = null;
			object lastVelocity2 = null;
			
			// One rider, or a rider with a passenger, is dropped depending on heads. For any other
			// value nothing is dropped, and prevVelocityX is still updated.
			if(heads == 1)
			{			
				fromPos1 = lapTimeManager.riderPositions.bikerPosGOCurr.transform.position;
				fromPos2 = lapTimeManager.riderPositions.bikerPosGOCurr.transform.rotation;
				lastVelocity1 = lapTimeManager.riderPositions.bikerBodyRbCurr.rigidbody.velocity;			
				
				lapTimeManager.riderPositions.bikerPosGOCurr.SetActive(false);
				
				bikerRagdoll.SetActive(true);
				bikerRagdoll.transform.parent = null;
				bikerRagdoll.transform.position = (Vector3)fromPos1;
				float yyy = bikerRagdoll.transform.position.y + 0.3f;
				Vector3 pos = bikerRagdoll.transform.position;
				pos.y = yyy;
				bikerRagdoll.transform.position = pos;
				
				bikerRagdoll.transform.rotation = (Quaternion)fromPos2;
				bikerRagdollBody.rigidbody.velocity = (Vector3)lastVelocity1;
				// The single rider's kick adds the bike's transform.right to the random push. The
				// two-rider branch below uses each pose object's own right vector instead.
				bikerRagdollBody.rigidbody.AddForce(transform.right + new Vector3(UnityEngine.Random.Range(8,12),UnityEngine.Random.Range(8,12),0),ForceMode.VelocityChange);
				if(!lapTimeManager.raceFinishedForPlayer)
				{
					lapTimeManager.scriptForCamera.target = this.bikerRagdoll.transform;
					EndGame();
				}				
			}
			else if(heads == 2)
			{
				//BIKER			
				fromPos1 = lapTimeManager.riderPositions.bikerPosGOCurr.transform.position;
				fromPos2 = lapTimeManager.riderPositions.bikerPosGOCurr.transform.rotation;
				lastVelocity1 = lapTimeManager.riderPositions.bikerBodyRbCurr.rigidbody.velocity;			
				
				lapTimeManager.riderPositions.bikerPosGOCurr.SetActive(false);			
				
				bikerRagdoll.SetActive(true);
				bikerRagdoll.transform.parent = null;
				bikerRagdoll.transform.position = (Vector3)fromPos1;
				float yyy = bikerRagdoll.transform.position.y + 0.3f;
				Vector3 pos = bikerRagdoll.transform.position;
				pos.y = yyy;
				bikerRagdoll.transform.position = pos;
				
				bikerRagdoll.transform.rotation = (Quaternion)fromPos2;
				bikerRagdollBody.rigidbody.velocity = (Vector3)lastVelocity1;
				bikerRagdollBody.rigidbody.AddForce(lapTimeManager.riderPositions.bikerPosGOCurr.transform.right + new Vector3(UnityEngine.Random.Range(8,12),UnityEngine.Random.Range(8,12),0),ForceMode.VelocityChange);
				
				//PASSENGER
				fromPos3 = lapTimeManager.riderPositions.passengerPosGOCurr.transform.position;
				fromPos4 = lapTimeManager.riderPositions.passengerPosGOCurr.transform.rotation;
				lastVelocity2 = lapTimeManager.riderPositions.passengerBodyRbCurr.rigidbody.velocity;			
				
				lapTimeManager.riderPositions.passengerPosGOCurr.SetActive(false);			
				
				passengerRagdoll.SetActive(true);
				passengerRagdoll.transform.parent = null;
				passengerRagdoll.transform.position = (Vector3)fromPos3;
				float yyy2 = passengerRagdoll.transform.position.y + 0.3f;
				Vector3 pos2 = passengerRagdoll.transform.position;
				pos2.y = yyy2;
				passengerRagdoll.transform.position = pos2;		
				
				passengerRagdoll.transform.rotation = (Quaternion)fromPos4;
				passengerRagdollBody.rigidbody.velocity = (Vector3)lastVelocity2;
				passengerRagdollBody.rigidbody.AddForce(lapTimeManager.riderPositions.passengerPosGOCurr.transform.right + new Vector3(UnityEngine.Random.Range(8,12),UnityEngine.Random.Range(8,12),0),ForceMode.VelocityChange);
				
				if(!lapTimeManager.raceFinishedForPlayer)
				{
					lapTimeManager.scriptForCamera.target = this.bikerRagdoll.transform;
					EndGame();
				}		
			}
		}
		
		// Updated on every step, including a step with a drop, so the test always compares
		// consecutive steps.
		prevVelocityX = velocity.x;
	}
	
	/// <summary>
	/// Finds both ragdolls and their Body children while they are still active, then hides them.
	/// The order matters because GameObject.Find cannot locate objects that are already inactive.
	/// </summary>
	public virtual void InitRagdolls()
	{
		bikerRagdoll = GameObject.Find("BikerRagdoll");
		bikerRagdollBody = GameObject.Find("BikerRagdoll/Body");
		bikerRagdoll.SetActive(false);
		
		passengerRagdoll = GameObject.Find("PassengerRagdoll");
		passengerRagdollBody = GameObject.Find("PassengerRagdoll/Body");	
		passengerRagdoll.SetActive(false);	
	}
	
	/// <summary>
	/// Reloads center-of-mass x, rotating force and the angular cap, including the 10 % increase
	/// for track 7, from the table, and resets angularVelModulator to 1. centerOfMassX receives the
	/// table value without the -0.1 applied in Start, and the rigidbody's center of mass itself is
	/// not changed here.
	/// </summary>
	public virtual void SetDefaultSettingsHelper()
	{
		centerOfMassX = carSettings[chosenCarInd][8]; 
		mainRotatingForce = carSettings[chosenCarInd][3];
		
		if(chosenTrackInd == 7)
			maxAngularVelocity = carSettings[chosenCarInd][1] * 1.1f;
		else
			maxAngularVelocity = carSettings[chosenCarInd][1];
			
		angularVelModulator = 1;
	}
	
	/// <summary>
	/// Motorbike exhaust emits while throttle or wheelie is held. Bicycles return first because
	/// their exhaust emitters are never looked up.
	/// </summary>
	public virtual void doExhaustParticles()
	{
		if(vehicleType == VehicleType.Bicycle)
			return;
				
		if(throttle || wheelie)
		{
			exhaustParticles.emit = true;	
			exhaustParticles2.emit = true;	
		}
		else
		{		
			exhaustParticles.emit = false;	
			exhaustParticles2.emit = false;			
		}
	}
	
	/// <summary>
	/// Coroutine started on the jump press edge. With any rear collider grounded, it adds the
	/// vertical speed for a 2.15-high jump to velocity.y and writes it to the rigidbody, while an
	/// airborne press adds no lift. Angular drag then goes to 20 for 0.5 s, decaying by 0.98 per
	/// DoWheelie step in the meantime, and finally returns to its Awake value.
	/// </summary>
	public virtual IEnumerator Jump()
	{
		if(RearWheelIsGrounded())
		{
			velocity.y = velocity.y + (CalculateJumpVerticalSpeed(2.15f));
			((Component)this).rigidbody.velocity = velocity;
		}
		
		jumping = true;
		angularDragHigh = 20f;
		angularDragDecrement = 0.98f;
		((Component)this).rigidbody.angularDrag = angularDragHigh; //do this after rb.velocity 
		yield return new WaitForSeconds(.5f);
		jumping = false; 
		((Component)this).rigidbody.angularDrag = ((float)angularDragDft);
	}
	
	/// <summary>
	/// Uses v = sqrt(2gh). With gravity -9.81 and height 2.15, this gives sqrt(2 * 2.15 * 9.81),
	/// about 6.49.
	/// </summary>
	public virtual float CalculateJumpVerticalSpeed(float targetJumpHeight)
	{
	    // From the jump height and gravity we deduce the upwards speed for the character to reach at the apex.
	    return Mathf.Sqrt(2 * targetJumpHeight * -Physics.gravity.y);
	}
	
	/// <summary>
	/// On every step, in either branch, pushes the current rider body up with force 125 and adds
	/// torque 75 about transform.forward, provided riderPositions has a rider body. Nothing happens
	/// when it is null.
	/// </summary>
	public virtual void HoldBikerUp()
	{
		if(!wheelColliderFront.isGrounded && lapTimeManager.raceStartedForPlayer && !lapTimeManager.raceFinishedForPlayer)
		{
			if(lapTimeManager.riderPositions.bikerBodyRbCurr != null)
			{
				lapTimeManager.riderPositions.bikerBodyRbCurr.AddForce(transform.up * 125f);
				lapTimeManager.riderPositions.bikerBodyRbCurr.AddTorque(transform.forward * 75f);
			}
		}
		else
		{
			if(lapTimeManager.riderPositions.bikerBodyRbCurr != null)
			{
				lapTimeManager.riderPositions.bikerBodyRbCurr.AddForce(transform.up * 125f);
				lapTimeManager.riderPositions.bikerBodyRbCurr.AddTorque(transform.forward * 75f);
			}
		}
	}
	
	/// <summary>
	/// True if any of the six rear colliders touches the ground. Code that needs the main collider
	/// alone reads wheelColliderRear.isGrounded instead.
	/// </summary>
	public virtual bool RearWheelIsGrounded()
	{
		return wheelColliderRear.isGrounded
			|| wheelColliderRearHelper1.isGrounded
			|| wheelColliderRearHelper2.isGrounded
			|| wheelColliderRearHelper3.isGrounded
			|| wheelColliderRearHelper4.isGrounded
			|| wheelColliderRearHelper5.isGrounded;
	}
	
	/// <summary>
	/// True if any of the six front colliders touches the ground. Checks on the main collider alone
	/// use wheelColliderFront directly.
	/// </summary>
	public virtual bool FrontWheelIsGrounded()
	{
		return wheelColliderFront.isGrounded
			|| wheelColliderFrontHelper1.isGrounded
			|| wheelColliderFrontHelper2.isGrounded
			|| wheelColliderFrontHelper3.isGrounded
			|| wheelColliderFrontHelper4.isGrounded
			|| wheelColliderFrontHelper5.isGrounded;
	}
	
	/// <summary>
	/// Lifts the front. It releases all brakes and, unless jumping, adds a rotating torque about
	/// transform.forward and drives the rear through MotorTorqueWheelie. On a motorbike in free
	/// mode with engine cut on and the rear grounded, the rotation is held between 32 and 34
	/// degrees. During a jump it adds torque from frontThingJumpStrenght and decays the raised
	/// angular drag, and it always ends with a small upward acceleration.
	/// </summary>
	public virtual void DoWheelie()
	{
		NullifyBrakeTorque();		
		
		float frontThingJumpStrenght;
		// Strength used only in the jump branch. It is speed over the wheelie cap times 0.5,
		// clamped to [0.05, 0.5]: v 10, top 23 and ratio 0.85 give 10 / 19.55 * 0.5, about 0.256.
		// Near level (rotation.z < 0.1) it is multiplied by startRotationForce, so 2.25 gives
		// about 0.575.
		frontThingJumpStrenght = Mathf.Clamp(velocityMagnitude / (topSpeed * topSpeedWheelieRatio) * 0.5f, 0.05f ,0.5f);
		
		if(transform.rotation.z < 0.1f)
		{
			frontThingJumpStrenght = frontThingJumpStrenght * startRotationForce * 1f;
		}
		
		float s1 = 34;
		float s2 = 32;
		
		if(!jumping)
		{			
			if(vehicleType == VehicleType.Motorbike && lapTimeManager.touchManager2.wheelieMode == lapTimeManager.touchManager2.wheelieModeFree && lapTimeManager.touchManager2.engineCutOn && RearWheelIsGrounded())
			{
				// Inside the 32 to 34 degree band, angular drag eases toward 50, motor torque is
				// cut and a small torque fades across the band as 0.25 * (34 - z) / 2, so 33
				// degrees gives 0.125 and 34 gives 0.
				if(((Component)this).transform.eulerAngles.z > s2 && ((Component)this).transform.eulerAngles.z < s1)
				{	
					((Component)this).rigidbody.angularDrag = Mathf.Lerp(((Component)this).rigidbody.angularDrag,50,0.05f);
					
					NullifyMotorTorque();
					
					((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * 0.25f * Mathf.Clamp( (s1 - ((Component)this).transform.eulerAngles.z) / (s1 - s2), 0, 1f) , ForceMode.VelocityChange);
				}
				else if(((Component)this).transform.eulerAngles.z >= s1 && ((Component)this).transform.eulerAngles.z < 180)
				{
					// From 34 up to 180 degrees, only the motor is cut, and this method adds no
					// rotating torque.
					NullifyMotorTorque();
				}
				else if(((Component)this).transform.eulerAngles.z <= s2 || ((Component)this).transform.rotation.z <= 0)
				{
					((Component)this).rigidbody.angularDrag = Mathf.Lerp(((Component)this).rigidbody.angularDrag,1.5f,0.025f);
					((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * mainRotatingForce * Mathf.Clamp(0.2f * (0.9f + (velocityMagnitude / topSpeed)) , 0, 10), ForceMode.VelocityChange);
					
					// Below the band, or at any negative tilt where eulerAngles wraps near 360 and
					// only rotation.z <= 0 catches it, the normal lift runs. Drag eases to 1.5 and
					// the torque is mainRotatingForce * 0.2 * (0.9 + v/top), so 0.89 at half top
					// speed gives about 0.249. This ray adds 0.1 * (0.15 + v/top) more when ground
					// lies within the sphere radius plus 0.75 below.
					if (Physics.Raycast(colliderSphereFrontGO.transform.position, -Vector3.up, colliderSphereFront.radius + 0.75f))
					{
						((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * 0.1f * Mathf.Clamp(0.15f + (velocityMagnitude / topSpeed), 0, 2), ForceMode.VelocityChange);
					}
					
					MotorTorqueWheelie();
				}
			}
			else
			{
				((Component)this).rigidbody.angularDrag = Mathf.Lerp(((Component)this).rigidbody.angularDrag,1.5f,0.025f);
				((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * mainRotatingForce * Mathf.Clamp(0.2f * (0.9f + (velocityMagnitude / topSpeed)) , 0, 10), ForceMode.VelocityChange);
				
				// The same lift as below the band, used whenever the engine-cut hold does not
				// apply.
				if (Physics.Raycast(colliderSphereFrontGO.transform.position, -Vector3.up, colliderSphereFront.radius + 0.75f))
                {
                    ((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * 0.1f * Mathf.Clamp(0.15f + (velocityMagnitude / topSpeed), 0, 2), ForceMode.VelocityChange);
                }
				
				MotorTorqueWheelie();
			}
		}
		else if(jumping)
		{
			((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * frontThingJumpStrenght * mainRotatingForce, ForceMode.VelocityChange);
			((Component)this).rigidbody.angularDrag = Mathf.Clamp(((Component)this).rigidbody.angularDrag * angularDragDecrement, (float)angularDragDft, angularDragHigh);
		}

		((Component)this).rigidbody.AddForce(((Component)this).transform.up * 0.5f,ForceMode.Acceleration); //PITAA PYORAN ILMASSA
	}
	
	/// <summary>
	/// Drives the rear with a torque split that falls off toward the outer helpers and softens with
	/// speed, through restrictG = 1 + min(v/top, 0.75). At half top speed restrictG is 1.5, so 700
	/// gives about 622 on the main collider, 233 on helper 1, 93 on helper 2 and 47 on helpers 3 to
	/// 5. When not jumping and the front is already lifted, it also adds rotating torque.
	/// </summary>
	public virtual void DoThrottle()
	{
		NullifyMotorTorque();
		
		//MORE ACC CHANGE LIMIT
		float restrictG = 1 + Mathf.Clamp(velocityMagnitude / topSpeed, 0f, 0.75f);
		
		if(vehicleType == VehicleType.Motorbike)
		{
			wheelColliderRear.motorTorque = motorTorque / (0.75f * restrictG);
			wheelColliderRearHelper1.motorTorque = motorTorque / (2f * restrictG);			
			wheelColliderRearHelper2.motorTorque = motorTorque / (5f * restrictG);			
			wheelColliderRearHelper3.motorTorque = motorTorque / (10f * restrictG);			
			wheelColliderRearHelper4.motorTorque = motorTorque / (10f * restrictG);			
			wheelColliderRearHelper5.motorTorque = motorTorque / (10f * restrictG);			
		}
		else if(vehicleType == VehicleType.Bicycle)
		{
			// Bicycles in rider positions 4 to 6 get no motor torque, and because this returns,
			// they also skip the wheeling torque below.
			if(lapTimeManager.riderPositions.chosenBikerPosInd == 4 ||
				lapTimeManager.riderPositions.chosenBikerPosInd == 5 ||
				lapTimeManager.riderPositions.chosenBikerPosInd == 6
				)
				return;
				
			wheelColliderRear.motorTorque = motorTorque / (0.75f * restrictG);
			wheelColliderRearHelper1.motorTorque = motorTorque / (2f * restrictG);			
			wheelColliderRearHelper2.motorTorque = motorTorque / (5f * restrictG);			
			wheelColliderRearHelper3.motorTorque = motorTorque / (10f * restrictG);			
			wheelColliderRearHelper4.motorTorque = motorTorque / (10f * restrictG);			
			wheelColliderRearHelper5.motorTorque = motorTorque / (10f * restrictG);		
		}
		
		// Probes the ground. Every hit within 100 below the front sphere on the ground, dirt,
		// tarmac or track-object layer sets doWheeling, so the last such hit in the array decides.
		// With no matching hit, doWheeling stays false and nothing below runs.
		if(!jumping)
		{
			doWheeling = false;
			RaycastHit[] hits = Physics.RaycastAll(colliderSphereFrontGO.transform.position,-Vector3.up,100);           
			for(int i = 0; i < hits.Length; i++)
			{
				RaycastHit hit = hits[i];
				float distanceToGround = hit.distance;
			
				int collHitLayer = ((Component)hit.collider).gameObject.layer;
				if(collHitLayer == lapTimeManager.layerGround
					|| collHitLayer == lapTimeManager.layerGroundDirt1
					|| collHitLayer == lapTimeManager.layerGroundTarmac1
					|| collHitLayer == lapTimeManager.layerTrackObject)
				{
					if(distanceToGround < wheelColliderFront.radius + 0.25f)
					{
						doWheeling = false;
					}
					else
					{
						doWheeling = true;
					}
				}
			}
			
			if(doWheeling)
			{
				float s1 = 34;
				float s2 = 32;
				
				// Under engine cut (motorbike, free mode, rear grounded), the same 32 to 34 degree
				// hold as in DoWheelie applies, with drag easing toward 50 faster at 0.1 per step.
				// Above 34 degrees nothing is added, and the throttle-keyed speed cap runs in
				// every case.
				if(vehicleType == VehicleType.Motorbike && lapTimeManager.touchManager2.wheelieMode == lapTimeManager.touchManager2.wheelieModeFree && lapTimeManager.touchManager2.engineCutOn && RearWheelIsGrounded())
				{
					if(((Component)this).transform.eulerAngles.z > s2 && ((Component)this).transform.eulerAngles.z < s1)
					{
						((Component)this).rigidbody.angularDrag = Mathf.Lerp(((Component)this).rigidbody.angularDrag,50,0.1f);
						
						((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * 0.25f * Mathf.Clamp((s1 - ((Component)this).transform.eulerAngles.z) / (s1 - s2), 0, 1f) , ForceMode.VelocityChange);
					}
					else if(((Component)this).transform.eulerAngles.z <= s2)
					{
						((Component)this).rigidbody.angularDrag = Mathf.Lerp(((Component)this).rigidbody.angularDrag,1.5f,0.025f);
						((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * mainRotatingForce * Mathf.Clamp(0.2f * (0.9f + (velocityMagnitude / topSpeed)) , 0, 10), ForceMode.VelocityChange);
						
						if (Physics.Raycast(colliderSphereFrontGO.transform.position, -Vector3.up, colliderSphereFront.radius + 0.75f))
		                {
		                    ((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * 0.1f * Mathf.Clamp(0.15f + (velocityMagnitude / topSpeed), 0, 2), ForceMode.VelocityChange);
		                }
					}
					
					RestrictTopSpeedThrottleAndEngineCut();
				}
				else
				{					
					((Component)this).rigidbody.angularDrag = Mathf.Lerp(((Component)this).rigidbody.angularDrag,1.5f,0.025f);
					
					// Without engine cut, the full lift applies while the rear is down. With the
					// rear up, the lift is one eighth of that (0.025 instead of 0.2), plus a
					// smaller ground-proximity torque of 0.0125.
					if(RearWheelIsGrounded())
						((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * mainRotatingForce * Mathf.Clamp(0.2f * (0.9f + (velocityMagnitude / topSpeed)) , 0, 10), ForceMode.VelocityChange);
					else if(!RearWheelIsGrounded())
					{
						((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * mainRotatingForce * Mathf.Clamp(0.025f * (0.9f + (velocityMagnitude / topSpeed)) , 0, 10), ForceMode.VelocityChange);
						
						if (Physics.Raycast(colliderSphereFrontGO.transform.position, -Vector3.up, colliderSphereFront.radius + 0.75f))
		                {
		                    ((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * 0.0125f * Mathf.Clamp(0.15f + (velocityMagnitude / topSpeed), 0, 2), ForceMode.VelocityChange);
		                }					
					}
				}				
			}			
		}
	}
	
	/// <summary>
	/// Clears motor and brake torque, then sets front and rear brake torque and stiffness by
	/// vehicle type, travel direction (sign of velocity.x) and tilt sign. It scales them by
	/// measured ground load, adds pitch forces and, for a while, shifts the center of mass.
	/// Mathf.Sign returns 1 for 0, so a level body takes the non-negative-tilt branches.
	/// </summary>
	public virtual void DoBraking()
	{
		NullifyMotorTorque();
		
		NullifyBrakeTorque();
				
		// Base front brake: the shared speed formula times a factor from 0.3 to 1.2, chosen by
		// vehicle, direction and tilt. A motorbike moving forward level at v/top 0.5 with ratio
		// 0.1 and special 160 gets 0.3 * 0.6 * 640 = 115.2.
		float bTorqueAdd = 0;
		if(vehicleType == VehicleType.Bicycle)
		{
			if(velocity.x >= 0)
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{
					bTorqueAdd = 0.5f * Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                      * brakeTorqueSpecial * 4;
				}
				else
				{
					bTorqueAdd = 1.2f * Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                      * brakeTorqueSpecial * 4;
				}				
			}
			else if(velocity.x < 0)
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{
					bTorqueAdd = 0.5f * Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                      * brakeTorqueSpecial * 4;
				}
				else
				{
					bTorqueAdd = Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                      * brakeTorqueSpecial * 4;
				}				
			}
		}
		else if(vehicleType == VehicleType.Motorbike)
		{
			if(velocity.x >= 0)
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{
					bTorqueAdd = 0.3f * Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                      * brakeTorqueSpecial * 4;
				}
				else
				{
					bTorqueAdd = 0.8f * Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                      * brakeTorqueSpecial * 4;
				}				
			}
			else if(velocity.x < 0)
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{
					bTorqueAdd = 0.75f * Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                      * brakeTorqueSpecial * 4;
				}
				else
				{
					bTorqueAdd = Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                      * brakeTorqueSpecial * 4;
				}				
			}
		}
		
		
		// Finds the largest ground-contact force over the front colliders. rpmForce = 5000 / max
		// clamped to [0.25, 1], so a load of 10000 gives 0.5, and with no reported force max stays
		// 0, the division is infinite and the clamp gives 1.
		float rpmForce = 0;		
		WheelHit hit1 = new WheelHit();
		float max = 0;
		float total = 0;
		
		foreach(WheelCollider wc in wcFrontHelperList)
		{
			wc.GetGroundHit(out hit1);			
			
			total = hit1.force;
									
			if(total <= max)
				continue;
			
			max = total;				
		}
		
		rpmForce = Mathf.Clamp(5000 / max,0.25f,1);
		
		// Above a load of 20000 with negative tilt, rearForceMult = 1 - |z| * 10/6 clamped to
		// [0.05, 1], so z = -0.3 gives 0.5.
		float rearForceMult = 1;
		
		if(max > 20000)
		{
			if(Mathf.Sign(rigidbody.transform.rotation.z) < 0)
			{				
				rearForceMult = Mathf.Clamp( -Mathf.Abs(rigidbody.transform.rotation.z) * 10/6f + 1 , 0.05f, 1f);
			}
		}
		
		// The load and tilt factors apply only when the front is down and the rear is up: 0.3 *
		// rpmForce * rearForceMult for a bicycle, 1.05 times the same for a motorbike. Otherwise
		// the front brake is the full base.
		float airTorqueMult = 1;
		
		if(FrontWheelIsGrounded() && !RearWheelIsGrounded())
		{
			if(vehicleType == VehicleType.Bicycle)
			{
				airTorqueMult = 0.3f * rpmForce * rearForceMult;
			}
			else if(vehicleType == VehicleType.Motorbike)
			{
				airTorqueMult = 1.05f * rpmForce * rearForceMult;
			}
		}
		
		foreach(WheelCollider wc in wcFrontHelperList)
		{
			wc.brakeTorque = bTorqueAdd * airTorqueMult;
		}
		
		// Front stiffness under braking is k * Clamp(frontStartStiffness * (1 - v/top) * Clamp(1 +
		// |z| * 10, 0, 20), 0.05, 1), with k from 0.5 to 0.65 by case. For 0.065, half top speed
		// and z 0.1 this is 0.065 * 0.5 * 2 = 0.065, times 0.65 about 0.042. Because k applies
		// after the clamp, results can fall below 0.05.
		float fricMult5;
		
		if(vehicleType == VehicleType.Bicycle)
		{
			if(velocity.x >= 0)
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{				
					fricMult5 = 0.65f * Mathf.Clamp(frontStartStiffness * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 10) , 0, 20), frontForwardFrictionMin, 1f);
				}
				else
				{
					fricMult5 = 0.65f * Mathf.Clamp(frontStartStiffness * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 10) , 0, 20), frontForwardFrictionMin, 1f);
				}
			}
			else
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{				
					fricMult5 = 0.5f * Mathf.Clamp(frontStartStiffness * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 10) , 0, 20), frontForwardFrictionMin, 1f);
				}
				else
				{
					fricMult5 = 0.6f * Mathf.Clamp(frontStartStiffness * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 10) , 0, 20), frontForwardFrictionMin, 1f);
				}
			}
			
			foreach(WheelCollider wc in wcFrontHelperList)
			{
				WheelFrictionCurve fc = wc.forwardFriction;
				fc.stiffness = fricMult5;
				wc.forwardFriction = fc;
			}
		}
		else if(vehicleType == VehicleType.Motorbike)
		{
			if(velocity.x >= 0)
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{				
					fricMult5 = 0.65f * Mathf.Clamp(frontStartStiffness * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 10) , 0, 20), frontForwardFrictionMin, 1f);
				}
				else
				{
					fricMult5 = 0.5f * Mathf.Clamp(frontStartStiffness * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 10) , 0, 20), frontForwardFrictionMin, 1f);
				}
			}
			else
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{				
					fricMult5 = 0.6f * Mathf.Clamp(frontStartStiffness * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 10) , 0, 20), frontForwardFrictionMin, 1f);
				}
				else
				{
					fricMult5 = 0.6f * Mathf.Clamp(frontStartStiffness * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 10) , 0, 20), frontForwardFrictionMin, 1f);
				}
			}
			
			foreach(WheelCollider wc in wcFrontHelperList)
			{
				WheelFrictionCurve fc = wc.forwardFriction;
				fc.stiffness = fricMult5;
				wc.forwardFriction = fc;
			}
		}
				
		// Rear brake is a flat 50 on a burst tyre, and otherwise the speed formula times 0.5 to 1
		// by case. All six rear colliders get the same value.
		float bTorqueAdd2 = 0;
		if(wheelIsExploded)
		{
			bTorqueAdd2 = 50f;
		}
		else
		{
			if(vehicleType == VehicleType.Bicycle)
			{
				if(velocity.x >= 0)
				{
					if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
					{
						bTorqueAdd2 = 0.5f * Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                          * brakeTorqueSpecial * 4;
					}
					else
					{
						bTorqueAdd2 = 0.90f * Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                          * brakeTorqueSpecial * 4;
					}
				}
				else if(velocity.x < 0)
				{
					if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
					{
						bTorqueAdd2 = 0.75f * Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                          * brakeTorqueSpecial * 4;
					}
					else
					{
						bTorqueAdd2 = Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                          * brakeTorqueSpecial * 4;
					}
				}
			}
			else if(vehicleType == VehicleType.Motorbike)
			{
				if(velocity.x >= 0)
				{
					if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
					{
						bTorqueAdd2 = 0.5f * Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                          * brakeTorqueSpecial * 4;
					}
					else
					{
						bTorqueAdd2 = 0.90f * Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                          * brakeTorqueSpecial * 4;
					}
				}
				else if(velocity.x < 0)
				{
					if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
					{
						bTorqueAdd2 = 0.75f * Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                          * brakeTorqueSpecial * 4;
					}
					else
					{
						bTorqueAdd2 = Mathf.Clamp(velocityMagnitude / topSpeed + brakeTorqueSpecialMinRatio, brakeTorqueSpecialMinRatio, 1)
					                          * brakeTorqueSpecial * 4;
					}
				}
			}
		}
		foreach(WheelCollider wc in wcRearHelperList)
		{
			wc.brakeTorque = bTorqueAdd2;
		}
		
		// Rear stiffness uses a 0.1 base and a 7.5 tilt factor, with k 0.45 to 1.05. Moving
		// forward level at half top speed gives 0.1 * 0.5 * 1 = 0.05, times 1.05 = 0.0525. Both
		// vehicle branches use the same numbers.
		if(vehicleType == VehicleType.Bicycle)
		{
			float fricMult;
			if(velocity.x >= 0)
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{
					fricMult = 1.05f * Mathf.Clamp(0.1f * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 7.5f) , 0, 20), frontForwardFrictionMin, 1f);
				}
				else
				{
					fricMult = 0.5f * Mathf.Clamp(0.1f * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 7.5f) , 0, 20), frontForwardFrictionMin, 1f);
				}				
			}
			else
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{
					fricMult = 0.45f * Mathf.Clamp(0.1f * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 7.5f) , 0, 20), frontForwardFrictionMin, 1f);
				}
				else
				{
					fricMult = 1.05f * Mathf.Clamp(0.1f * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 7.5f) , 0, 20), frontForwardFrictionMin, 1f);
				}
			}
			foreach(WheelCollider wc in wcRearHelperList)
			{
				WheelFrictionCurve fc = wc.forwardFriction;
				fc.stiffness = fricMult;
				wc.forwardFriction = fc;
			}		
		}
		else if(vehicleType == VehicleType.Motorbike)
		{
			float fricMult;
			if(velocity.x >= 0)
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{
					fricMult = 1.05f * Mathf.Clamp(0.1f * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 7.5f) , 0, 20), frontForwardFrictionMin, 1f);
				}
				else
				{
					fricMult = 0.5f * Mathf.Clamp(0.1f * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 7.5f) , 0, 20), frontForwardFrictionMin, 1f);
				}				
			}
			else
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{
					fricMult = 0.45f * Mathf.Clamp(0.1f * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 7.5f) , 0, 20), frontForwardFrictionMin, 1f);
				}
				else
				{
					fricMult = 1.05f * Mathf.Clamp(0.1f * (1f - velocityMagnitude / topSpeed) * Mathf.Clamp(1 + (Mathf.Abs(rigidbody.transform.rotation.z) * 7.5f) , 0, 20), frontForwardFrictionMin, 1f);
				}
			}
			foreach(WheelCollider wc in wcRearHelperList)
			{
				WheelFrictionCurve fc = wc.forwardFriction;
				fc.stiffness = fricMult;
				wc.forwardFriction = fc;
			}		
		}
		
		// Rear load: rpmForce2 = 1500 / largest rear contact force, clamped to [0.1, 1], so 3000
		// gives 0.5. With the front up and the rear down, each rear collider's freshly set
		// stiffness is multiplied by 0.65 on a bicycle or 0.5 on a motorbike, times rpmForce2.
		WheelHit hit2 = new WheelHit();
		float max2 = 0;
		float total2 = 0;
		
		foreach(WheelCollider wc in wcRearHelperList)
		{
			wc.GetGroundHit(out hit2);			
			
			total2 = hit2.force;
									
			if(total2 <= max2)
				continue;
			
			max2 = total2;				
		}
		
		float rpmForce2 = Mathf.Clamp(1500 / max2,0.1f,1);
		
		if(!FrontWheelIsGrounded() && RearWheelIsGrounded())
		{			
			float fricMult = 0;
			if(vehicleType == VehicleType.Bicycle)
			{				
				fricMult = 0.65f * rpmForce2;
			}
			else if(vehicleType == VehicleType.Motorbike)
			{
				fricMult = 0.5f * rpmForce2;
			}
			
			foreach(WheelCollider wc in wcRearHelperList)
			{			
				float fricMult2 = wc.forwardFriction.stiffness * fricMult;
				
				WheelFrictionCurve fc = wc.forwardFriction;
				fc.stiffness = fricMult2;
				wc.forwardFriction = fc;
			}
		}
		
		// With the main front collider or the first front helper grounded, moving forward and not
		// tilted below -0.1, pushes down 2 units along +x from the body's local position by 4 *
		// v/top, which is 2 at half top speed.
		if(wheelColliderFront.isGrounded || wheelColliderFrontHelper1.isGrounded)
		{
			if(velocity.x > 0)
			{
				if(transform.rotation.z >= -0.1f)
				{
					rigidbody.AddForceAtPosition(-transform.up * 4f * (velocityMagnitude / topSpeed), ((Component)this).transform.localPosition + new Vector3(2f,0,0), ForceMode.Acceleration);
				}
			}				
		}	
		
		// With both wheels airborne, adds a counter-torque of -2 * mainRotatingForce * v/top,
		// opposite to the direction the wheelie torque turns.
		if(!FrontWheelIsGrounded() && !RearWheelIsGrounded())
		{
			rigidbody.AddTorque(transform.forward * mainRotatingForce * -2f * (velocityMagnitude / topSpeed), ForceMode.VelocityChange);
		}

		// The rear suspension setting from bikeSettingsScript deepens the downward center-of-mass
		// shift below.
		float mult1 = lapTimeManager.bikeSettingsScript.currSuspSettingRear;	
		
		// Starts from the default center of mass. Once the bike has travelled past
		// brakingStartDist by 4 (bicycle, level), 3 (bicycle, negative tilt) or 6 (motorbike), x
		// and y are replaced, and moving backward never shifts. A level bicycle uses (0.5, -0.75);
		// the other cases use 0.5 * length (times 1.5 for a tilted bicycle) and y = Clamp(min(v,
		// 5) * -(0.05 + mult1), -1, 0), times 1.8 for a level motorbike, so v 5 and mult1 0.1 give
		// -1.35.
		float centOfMassX1 = centerOfMassX;
		float centOfMassY1 = centerOfMassY;
		float centOfMassZ1 = centerOfMassZ;
		
		if(vehicleType == VehicleType.Bicycle)
		{
			if(velocity.x >= 0)
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{
					if(transform.position.x - brakingStartDist > 4)
					{
						if(!nytkaysStarted)
						{
							nytkaysStarted = true;
							nytkaysStartTime = Time.time;
						}
						
						centOfMassX1 = 0.5f;
						centOfMassY1 = -0.75f;						
					}					
				}
				else
				{
					if(transform.position.x - brakingStartDist > 3)
					{
						if(!nytkaysStarted)
						{
							nytkaysStarted = true;
							nytkaysStartTime = Time.time;
						}
						
						centOfMassX1 = 0.5f * length * 1.5f;
					
						centOfMassY1 = Mathf.Clamp(Mathf.Clamp(velocityMagnitude, 0, 5) * -1 * (0.05f + mult1), -1, 0) * 1f;
					}					
				}
			}
		}
		else if(vehicleType == VehicleType.Motorbike)
		{
			if(velocity.x >= 0)
			{
				if(Mathf.Sign(rigidbody.transform.rotation.z) >= 0)
				{
					float bikerNytkaysDist = 6f;
					
					if(transform.position.x - brakingStartDist > bikerNytkaysDist)
					{
						if(!nytkaysStarted)
						{
							nytkaysStarted = true;
							nytkaysStartTime = Time.time;
						}
						
						centOfMassX1 = 0.5f * length;
						
						centOfMassY1 = Mathf.Clamp(Mathf.Clamp(velocityMagnitude, 0, 5) * -1 * (0.05f + mult1), -1, 0) * 1.8f;
					}					
				}
				else
				{
					float bikerNytkaysDist = 6f;
					
					if(transform.position.x - brakingStartDist > bikerNytkaysDist)
					{
						if(!nytkaysStarted)
						{
							nytkaysStarted = true;
							nytkaysStartTime = Time.time;
						}
						
						centOfMassX1 = 0.5f * length * 1f;
					
						centOfMassY1 = Mathf.Clamp(Mathf.Clamp(velocityMagnitude, 0, 5) * -1 * (0.05f + mult1), -1, 0) * 1f;
					}					
				}
			}
		}
		
		// The shifted center of mass holds for 1 s after nytkaysStartTime, then the default
		// returns even if the brake is still held, since the latch allows one shift per press.
		// When no case shifted, the local values equal the defaults, so both branches give the
		// same result.
		if(Time.time - nytkaysStartTime < 1f)
		{
			rigidbody.centerOfMass = new Vector3(centOfMassX1,centOfMassY1,centOfMassZ1);
		}
		else 
		{
			rigidbody.centerOfMass = new Vector3(centerOfMassX,centerOfMassY,centerOfMassZ);
		}
	}
	
	/// <summary>
	/// Only the rear colliders receive motor torque in this class, so clearing the rear list
	/// removes all drive.
	/// </summary>
	public virtual void NullifyMotorTorque()
	{
		foreach(WheelCollider wc in wcRearHelperList)
		{
			wc.motorTorque = 0;
		}
	}
	
	/// <summary>
	/// Releases brakes on all twelve colliders, so the throttle, wheelie and braking helpers set
	/// only the brakes they need.
	/// </summary>
	public virtual void NullifyBrakeTorque()
	{
		foreach(WheelCollider wc in wcFrontHelperList)
		{
			wc.brakeTorque = 0;
		}
		
		foreach(WheelCollider wc in wcRearHelperList)
		{
			wc.brakeTorque = 0;
		}
	}
	
	/// <summary>
	/// Releases only the rear brakes, so the front brake set by a burnout or by the previous step
	/// remains.
	/// </summary>
	public virtual void NullifyRearWheelBrakeTorque()
	{		
		foreach(WheelCollider wc in wcRearHelperList)
		{
			wc.brakeTorque = 0;
		}		
	}
	
	/// <summary>
	/// Runs on every step once input is disabled. Motor torque is cut; with both main colliders
	/// grounded, their stiffness becomes endGameStiffnessMax and their brake torque ramps by
	/// endGameBrakeTorqueInc per step up to 100, so 0.25 per step from 0 takes 400 steps. Helper
	/// colliders keep the reset stiffness, and bicycles also lock the Keskio hinge.
	/// </summary>
	public virtual void SlowDown()
	{
		NullifyMotorTorque();
		
		if(wheelColliderFront.isGrounded && wheelColliderRear.isGrounded)
		{
			float ikk8 = endGameStiffnessMax;
			WheelFrictionCurve fc9 = wheelColliderFront.forwardFriction;
			fc9.stiffness = ikk8;
			wheelColliderFront.forwardFriction = fc9;
			float ikk9 = endGameStiffnessMax;
			WheelFrictionCurve fc10 = wheelColliderRear.forwardFriction;
			fc10.stiffness = ikk9;
			wheelColliderRear.forwardFriction = fc10;
			
			endGameBrakeTorqueMax = 100;
			
			if(endGameBrakeTorque < endGameBrakeTorqueMax)
				endGameBrakeTorque = endGameBrakeTorque + endGameBrakeTorqueInc;
			
			wheelColliderFront.brakeTorque = endGameBrakeTorque;
			wheelColliderRear.brakeTorque = endGameBrakeTorque;
		}
		
		if(vehicleType == VehicleType.Bicycle)
		{
			int forceToPull = 10000;
			JointMotor jmt = keskioHJ.motor;
			jmt.force = forceToPull;
			keskioHJ.motor = jmt;
			
			int vel = 0;
			JointMotor jmt2 = keskioHJ.motor;
			jmt2.targetVelocity = vel;
			keskioHJ.motor = jmt2;
			
			keskioRB.constraints = RigidbodyConstraints.FreezeRotationX
			  | RigidbodyConstraints.FreezeRotationY
			  | RigidbodyConstraints.FreezeRotationZ;
		}
	}
	
	/// <summary>
	/// Speed cap. With wheelie held above topSpeed * topSpeedWheelieRatio, velocity is scaled by
	/// 0.98 per step instead of clamped, so 20 becomes 19.6, and with engine cut off a torque of
	/// 0.9 * mainRotatingForce is also added. At or under the cap, or without a wheelie, the
	/// magnitude is clamped to the wheelie cap or to topSpeed. It clamps the velocity sampled at
	/// the start of the step.
	/// </summary>
	public virtual void RestrictTopSpeed()
	{
		if(wheelie)
		{
			if(velocityMagnitude > topSpeed * topSpeedWheelieRatio)
			{
				((Component)this).rigidbody.velocity = 0.98f * velocity;
				
				if(!lapTimeManager.touchManager2.engineCutOn)
					((Component)this).rigidbody.AddTorque(((Component)this).transform.forward * 0.9f * mainRotatingForce, ForceMode.VelocityChange);
			}
			else
			{
				((Component)this).rigidbody.velocity = Vector3.ClampMagnitude(velocity, topSpeed * topSpeedWheelieRatio);
			}
		}
		else
		{
			((Component)this).rigidbody.velocity = Vector3.ClampMagnitude(velocity, topSpeed);
		}
		
		// Refreshes the cached velocity, while velocityMagnitude keeps its start-of-step value.
		velocity = ((Component)this).rigidbody.velocity;
	}
	
	/// <summary>
	/// Same cap logic keyed on throttle, called from DoThrottle under engine cut, without the extra
	/// torque.
	/// </summary>
	public virtual void RestrictTopSpeedThrottleAndEngineCut()
	{
		if(throttle)
		{
			if(velocityMagnitude > topSpeed * topSpeedWheelieRatio)
			{
				((Component)this).rigidbody.velocity = 0.98f * velocity;
			}
			else
			{
				((Component)this).rigidbody.velocity = Vector3.ClampMagnitude(velocity, topSpeed * topSpeedWheelieRatio);
			}
		}
		else
		{
			((Component)this).rigidbody.velocity = Vector3.ClampMagnitude(velocity, topSpeed);
		}
		
		velocity = ((Component)this).rigidbody.velocity;
	}
	
	/// <summary>
	/// Outside jumps and above speed 2, limits speed growth to 10 % per step, so a previous speed
	/// of 10 caps this step at 11. It compares the start-of-step speed but clamps the current
	/// rigidbody velocity. prevVelocityMagnitude is not updated during jumps, so the first step
	/// after a jump compares against the speed from before it.
	/// </summary>
	public virtual void RestrictTooFastAccelerations()
	{
		if(!jumping)
		{		
			float velAddLimit = 1.1f * prevVelocityMagnitude;
			
			if(velocityMagnitude > 2f)
			if(velocityMagnitude > velAddLimit)
				((Component)this).rigidbody.velocity = Vector3.ClampMagnitude(((Component)this).rigidbody.velocity, velAddLimit);
			
			prevVelocityMagnitude = velocityMagnitude;
		}
	}
	
	/// <summary>
	/// Rear drive for a wheelie: the main collider gets full motorTorque, and helpers 1 to 5 get
	/// 1/10, 1/15, 1/20, 1/25 and 1/30 of it, so 700 gives 70, 46.7, 35, 28 and 23.3. With any rear
	/// collider grounded, it also pushes forward by Clamp01(1.25 - v/top) * slowSpeedForwardForce,
	/// at three quarters on a burst tyre, so half top speed with 10 gives 7.5 (5.625 burst) and
	/// 1.25 times top speed gives 0.
	/// </summary>
	public virtual void MotorTorqueWheelie()
	{
        float wheelMotorTrqueWheelieMult = 1f;
		
		if(vehicleType == VehicleType.Motorbike)
		{
			wheelColliderRear.motorTorque = motorTorque * wheelMotorTrqueWheelieMult;
			wheelColliderRearHelper1.motorTorque = motorTorque / 10 * wheelMotorTrqueWheelieMult;
			wheelColliderRearHelper2.motorTorque = motorTorque / 15 * wheelMotorTrqueWheelieMult; //for decreasing stalling in the air
			wheelColliderRearHelper3.motorTorque = motorTorque / 20 * wheelMotorTrqueWheelieMult; //for decreasing stalling in the air
			wheelColliderRearHelper4.motorTorque = motorTorque / 25 * wheelMotorTrqueWheelieMult; //for decreasing stalling in the air
			wheelColliderRearHelper5.motorTorque = motorTorque / 30 * wheelMotorTrqueWheelieMult; //for decreasing stalling in the air
			
			if(RearWheelIsGrounded())
			{
				if(!wheelIsExploded)
					rigidbody.AddForce(transform.right * Mathf.Clamp01(1.25f - (velocityMagnitude / topSpeed)) * slowSpeedForwardForce * 1f, ForceMode.Acceleration);
				else if(wheelIsExploded)
					rigidbody.AddForce(transform.right * Mathf.Clamp01(1.25f - (velocityMagnitude / topSpeed)) * slowSpeedForwardForce * 0.75f, ForceMode.Acceleration);
			}
		}
		else if(vehicleType == VehicleType.Bicycle)
		{
			// Bicycles in rider positions 4 to 6 return with no drive torque and no forward push.
			if(lapTimeManager.riderPositions.chosenBikerPosInd == 4 ||
				lapTimeManager.riderPositions.chosenBikerPosInd == 5 ||
				lapTimeManager.riderPositions.chosenBikerPosInd == 6
				)
				return;
				
			wheelColliderRear.motorTorque = motorTorque * wheelMotorTrqueWheelieMult;
			wheelColliderRearHelper1.motorTorque = motorTorque / 10 * wheelMotorTrqueWheelieMult;
			wheelColliderRearHelper2.motorTorque = motorTorque / 15 * wheelMotorTrqueWheelieMult; //for decreasing stalling in the air
			wheelColliderRearHelper3.motorTorque = motorTorque / 20 * wheelMotorTrqueWheelieMult; //for decreasing stalling in the air
			wheelColliderRearHelper4.motorTorque = motorTorque / 25 * wheelMotorTrqueWheelieMult; //for decreasing stalling in the air
			wheelColliderRearHelper5.motorTorque = motorTorque / 30 * wheelMotorTrqueWheelieMult; //for decreasing stalling in the air
			
			if(RearWheelIsGrounded())
			{
				if(!wheelIsExploded)
					rigidbody.AddForce(transform.right * Mathf.Clamp01(1.25f - (velocityMagnitude / topSpeed)) * slowSpeedForwardForce * 1f, ForceMode.Acceleration);
				else if(wheelIsExploded)
					rigidbody.AddForce(transform.right * Mathf.Clamp01(1.25f - (velocityMagnitude / topSpeed)) * slowSpeedForwardForce * 0.75f, ForceMode.Acceleration);
			}
		}		
	}
	
	/// <summary>
	/// Coasting brake in free mode with both main colliders grounded: 20 * v/top clamped to [2,
	/// 20], so half top speed gives 10. At 0.1 or below, a full 20 holds the bike still.
	/// </summary>
	public virtual void SlowdownFreeMode()
	{		
		//REDUCE SPEED FREE MODE
		if(wheelColliderFront.isGrounded && wheelColliderRear.isGrounded)
		{
			if(velocityMagnitude > 0.1f)
			{
				wheelColliderFront.brakeTorque = Mathf.Clamp(20 * (velocityMagnitude / topSpeed), 2, 20);
				wheelColliderRear.brakeTorque = Mathf.Clamp(20 * (velocityMagnitude / topSpeed), 2, 20);
			}
			else
			{
				wheelColliderFront.brakeTorque = 20;
				wheelColliderRear.brakeTorque = 20;
			}			
		}		
	}
	
	/// <summary>
	/// Coasting brake in normal mode: a fixed 20 on both main colliders when both are grounded.
	/// </summary>
	public virtual void SlowdownNormalMode()
	{
		//REDUCE SPEED NORMAL MODE
		if(wheelColliderFront.isGrounded && wheelColliderRear.isGrounded)
		{
			wheelColliderFront.brakeTorque = 20;
			wheelColliderRear.brakeTorque = 20;
		}
	}
	
	/// <summary>
	/// Marks the race as started and stores the level-relative time as the lap timer's start.
	/// </summary>
	public virtual void StartGame()
	{
		lapTimeManager.raceStartedForPlayer = true;
		lapTimeManager.startTimeForTimer = Time.timeSinceLevelLoad;
	}
	
	/// <summary>
	/// Ends the run after a crash. It hides the trick buttons, enables the rear sphere, sets
	/// playerHitRoad and the finished flag, and disables input so FixedUpdate switches to SlowDown.
	/// playerHitRoad also stops the mid-air rotation correction.
	/// </summary>
	public virtual void EndGame()
	{
		lapTimeManager.touchManager2.HideTrickBtns();
		colliderSphereRearGO.SetActive(true);
		lapTimeManager.playerHitRoad = true;
		lapTimeManager.raceFinishedForPlayer = true;
		inputEnabled = false;
	}
	
	/// <summary>
	/// Ends a normal-mode run when the main front collider lands after the race has started. It
	/// does the same as EndGame without playerHitRoad and also locks the Keskio hinge on bicycles.
	/// It runs on every grounded step, but the finished check makes it act only once.
	/// </summary>
	public virtual void EndGame2()
	{
		if(lapTimeManager.touchManager2.wheelieMode == lapTimeManager.touchManager2.wheelieModeFree)
			return;
		
		if(lapTimeManager.touchManager2.wheelieMode == lapTimeManager.touchManager2.wheelieModeNormal)
		{
			if(lapTimeManager.raceStartedForPlayer && !lapTimeManager.raceFinishedForPlayer)
			{
				lapTimeManager.touchManager2.HideTrickBtns();
				colliderSphereRearGO.SetActive(true);
				lapTimeManager.raceFinishedForPlayer = true;
				inputEnabled = false;
				
				if(vehicleType == VehicleType.Bicycle)
				{
					int forceToPull = 10000;
					JointMotor jmt = keskioHJ.motor;
					jmt.force = forceToPull;
					keskioHJ.motor = jmt;
					
					int vel = 0;
					JointMotor jmt2 = keskioHJ.motor;
					jmt2.targetVelocity = vel;
					keskioHJ.motor = jmt2;
					
					keskioRB.constraints = RigidbodyConstraints.FreezeRotationX
					  | RigidbodyConstraints.FreezeRotationY
					  | RigidbodyConstraints.FreezeRotationZ;
				}
			}
		}
	}
	
	/// <summary>
	/// Tyre burning on a motorbike with an intact tyre. While the main rear collider is grounded
	/// with brake plus throttle or wheelie, the first step replaces the smoke clones and starts the
	/// clock. Smoke emits after 1.5 s, its gray level is 240 - 24 * t clamped to [50, 240] (5 s
	/// gives 120), and the tyre bursts when 240 - 45 * t reaches 0, after about 5.33 s, or 9.6 s on
	/// an ATV.
	/// </summary>
	public virtual void doRearWheelBurning()
	{
		if(!wheelIsExploded && vehicleType == VehicleType.Motorbike)
		{
			if(wheelColliderRear.isGrounded && brake && (throttle || wheelie))
			{					
				if(!isSetStartTimeBurning)
				{
					if(wheelSmokeRear1 != null)
					UnityEngine.Object.Destroy(wheelSmokeRear1.gameObject);
					if(wheelSmokeRear2 != null)
					UnityEngine.Object.Destroy(wheelSmokeRear2.gameObject);
					
					// Clones are parented to the bike at the smoke spot and given separate back
					// and front sorting layers, so one draws behind the bike and one in front.
					wheelSmokeRear1 = (ParticleEmitter)UnityEngine.Object.Instantiate(wheelSmokeRear1Prefab,wheelSmokeRearSpot.position,Quaternion.identity);
					wheelSmokeRear1.transform.parent = transform;
					wheelSmokeRear1.renderer.sortingLayerName = "WheelRearSmokeBack";
					wheelSmokeRearParticleAnimator1 = wheelSmokeRear1.GetComponent<ParticleAnimator>();
					
					wheelSmokeRear2 = (ParticleEmitter)UnityEngine.Object.Instantiate(wheelSmokeRear2Prefab,wheelSmokeRearSpot.position,Quaternion.identity);
					wheelSmokeRear2.transform.parent = transform;
					wheelSmokeRear2.renderer.sortingLayerName = "WheelRearSmokeFront";
					wheelSmokeRearParticleAnimator2 = wheelSmokeRear2.GetComponent<ParticleAnimator>();
					
					isSetStartTimeBurning = true;
					startTimeBurning = Time.time;
				}
				
				float burnTime = Time.time - startTimeBurning; 
				if(burnTime > 1.5f)
				{
					wheelSmokeRear1.emit = true;
					wheelSmokeRear2.emit = true;
				}
				
				// Only the first clone's animator gets the new colors. Each key keeps its own
				// fixed alpha while all five share the gray level.
				modifiedWheelSmokeColors = wheelSmokeRearParticleAnimator1.colorAnimation;
				
				float wheelSmokeChangeCol = Mathf.Clamp(240 - burnTime * 24, 50, 240);
				
				modifiedWheelSmokeColors[0] = new Color32( (byte)(wheelSmokeChangeCol),
				                                          (byte)(wheelSmokeChangeCol),
				                                          (byte)(wheelSmokeChangeCol),
				                                           30);
				                                           
				modifiedWheelSmokeColors[1] = new Color32( (byte)(wheelSmokeChangeCol),
				                                          (byte)(wheelSmokeChangeCol),
				                                          (byte)(wheelSmokeChangeCol),
				                                           77);
				                                           
				modifiedWheelSmokeColors[2] = new Color32( (byte)(wheelSmokeChangeCol),
				                                          (byte)(wheelSmokeChangeCol),
				                                          (byte)(wheelSmokeChangeCol),
				                                           136);
				                                           
				modifiedWheelSmokeColors[3] = new Color32( (byte)(wheelSmokeChangeCol),
				                                          (byte)(wheelSmokeChangeCol),
				                                          (byte)(wheelSmokeChangeCol),
				                                           185);
				                                           
				modifiedWheelSmokeColors[4] = new Color32( (byte)(wheelSmokeChangeCol),
				                                          (byte)(wheelSmokeChangeCol),
				                                          (byte)(wheelSmokeChangeCol),
				                                           219);
				
				wheelSmokeRearParticleAnimator1.colorAnimation = modifiedWheelSmokeColors;
				
				float wheelBurnToExplodeDecrement;
				if(carIsATV)
					wheelBurnToExplodeDecrement = 25;
				else
					wheelBurnToExplodeDecrement = 45;
				// The burst runs once, since wheelIsExploded then fails the outer check. It plays
				// the explosion, shrinks the main rear radius by tyreExplosionMult and each helper
				// by that factor times 1.14 down to 1.08 (0.85 * 1.14 is about 0.97), hides the
				// intact rear sprites and shrinks the rear sphere.
				if(240 - burnTime * wheelBurnToExplodeDecrement <= 0)
                {
                    wheelExplosion.PlayOneShot(wheelExplosion.clip,1f);
                    
                    wheelColliderRear.radius = wheelColliderRear.radius * tyreExplosionMult;
                    wheelColliderRearHelper1.radius = wheelColliderRearHelper1.radius * (tyreExplosionMult * 1.14f);
                    wheelColliderRearHelper2.radius = wheelColliderRearHelper2.radius * (tyreExplosionMult * 1.12f);
                    wheelColliderRearHelper3.radius = wheelColliderRearHelper3.radius * (tyreExplosionMult * 1.1f);
                    wheelColliderRearHelper4.radius = wheelColliderRearHelper4.radius * (tyreExplosionMult * 1.09f);
                    wheelColliderRearHelper5.radius = wheelColliderRearHelper5.radius * (tyreExplosionMult * 1.08f);							
                    
                    spriteWheelRearD.enabled = false;
					if(spriteWheelRearOut != null)
					spriteWheelRearOut.enabled = false;
					((SphereCollider)colliderSphereRearGO.GetComponent(typeof(SphereCollider))).radius = ((SphereCollider)colliderSphereRearGO.GetComponent(typeof(SphereCollider))).radius * (tyreExplosionMult * 1f);
					
					// Raises the dust emitter by the radius lost, computed from the already-shrunk
					// radius, so 0.4 shrunk to 0.34 moves it up by 0.34 * 0.15 = 0.051.
					float wheelDustRearSomePosY1 = wheelDustRear.transform.localPosition.y + wheelColliderRear.radius * (1f - tyreExplosionMult) * 1;
					Vector3 wdr1 = wheelDustRear.transform.localPosition;
					wdr1.y = wheelDustRearSomePosY1;
					wheelDustRear.transform.localPosition = wdr1;
					
					wheelIsExploded = true;
                }
			}
			else
			{
				// When burning stops, the clock is rearmed and the current clones stop emitting,
				// but they are kept until the next burnout replaces them.
				isSetStartTimeBurning = false;
				
				if(wheelSmokeRear1 != null)
					wheelSmokeRear1.emit = false;
				if(wheelSmokeRear2 != null)
					wheelSmokeRear2.emit = false;
			}
		}
		else
		{
			isSetStartTimeBurning = false;
			
			if(wheelSmokeRear1 != null)
				wheelSmokeRear1.emit = false;
			if(wheelSmokeRear2 != null)
				wheelSmokeRear2.emit = false;
		}
	}
	
	/// <summary>
	/// Dust while the first rear helper is grounded and speed is above 1. Outside burnouts, size is
	/// 0.6 * v/top within [0.25, 0.6]. In a burnout (rider positions other than 4 to 6) dust always
	/// emits at size 0.5 and moves along local z by 2 * (-rpm / 200) * (1 - v/top), so rpm 400 at a
	/// quarter of top speed gives -3; in positions 4 to 6 size and direction keep their previous
	/// values.
	/// </summary>
	public virtual void doRearWheelParticlesDust()
	{
		float testForceDust1 = 1;
		if(!wheelColliderRearHelper1.isGrounded)
		{
			wheelDustRear.emit = false;
		}
		else
		{
			int minSpeedForShut = (int)testForceDust1;
			float rotationVelocity1 = 2;
			
			if(wheelColliderRearHelper1.isGrounded || wheelie || throttle)
			{				
				if(velocityMagnitude > minSpeedForShut)
				{
					wheelDustRear.emit = true;
				}
				else if(velocityMagnitude >= 0 && velocityMagnitude <= minSpeedForShut)
				{
					wheelDustRear.emit = false;
				}
				else if(velocityMagnitude < 0 && velocityMagnitude >= -minSpeedForShut)
				{
					wheelDustRear.emit = false;
				}
				else if(velocityMagnitude < -minSpeedForShut)
				{
					wheelDustRear.emit = true;
				}
				
				if(lapTimeManager.riderPositions.chosenBikerPosInd == 4 ||
					lapTimeManager.riderPositions.chosenBikerPosInd == 5 ||
					lapTimeManager.riderPositions.chosenBikerPosInd == 6
					)
				{
				}
				else
				{
					if((wheelie || throttle) && brake)
					{
						wheelDustRear.emit = true;
						
						float roZ1 = rotationVelocity1 * (-wheelColliderRear.rpm / 200) * (1f - (velocityMagnitude / topSpeed));
						Vector3 localVel1 = wheelDustRear.localVelocity;
						localVel1.z = roZ1;
						wheelDustRear.localVelocity = localVel1;
						
						wheelDustRear.minSize = 0.5f;
						wheelDustRear.maxSize = 0.5f;
					}
					else
					{
						int roZ1 = 0;
						Vector3 localVel1 = wheelDustRear.localVelocity;
						localVel1.z = roZ1;
						wheelDustRear.localVelocity = localVel1;
						
						wheelDustRear.minSize = Mathf.Clamp(0.6f * (velocityMagnitude / topSpeed), 0.25f, 0.6f);
						wheelDustRear.maxSize = Mathf.Clamp(0.6f * (velocityMagnitude / topSpeed), 0.25f, 0.6f);
					}				
				}		
				
				// Lifetime is v/20 within [0.4, 0.7] and emission is v/1.01 within [20, 30], so 10
				// m/s gives 0.5 s and 20.
				wheelDustRear.minEnergy = Mathf.Clamp((velocityMagnitude / 20),0.4f,0.7f);
				wheelDustRear.maxEnergy = Mathf.Clamp((velocityMagnitude / 20),0.4f,0.7f);
				
				wheelDustRear.minEmission = Mathf.Clamp((velocityMagnitude / 1.01f), 20, 30);
				wheelDustRear.maxEmission = Mathf.Clamp((velocityMagnitude / 1.01f), 20, 30);
			}
			else
			{
				wheelDustRear.emit = false;	
			}
		}
	}
	
	/// <summary>
	/// Dirt spray happens only when the main rear collider touches the dirt layer with throttle or
	/// wheelie held, and bicycles in rider positions 4 to 6 never spray. The lower limit truncates
	/// 0.4 to 0, and the upper limit truncates topSpeed * 0.5, so 23 gives 11 and the spray runs
	/// from a standstill up to just below 11.
	/// </summary>
	public virtual void doRearWheelParticlesDirt()
	{
		float testForceDirt1 = 0.4f;

		if(vehicleType == VehicleType.Bicycle)
			if(lapTimeManager.riderPositions.chosenBikerPosInd == 4 ||
				lapTimeManager.riderPositions.chosenBikerPosInd == 5 ||
				lapTimeManager.riderPositions.chosenBikerPosInd == 6
				)
			{
				particleWheelRearDirt.emit = false;
				return;
			}
		
		WheelHit wHit = new WheelHit();		
		
		if(!wheelColliderRear.GetGroundHit(out wHit))
		{
			particleWheelRearDirt.emit = false;
		}
		else
		{
			int groundLayer = ((Component)wHit.collider).gameObject.layer;
			
			if(groundLayer == lapTimeManager.layerGroundDirt1)
			{
				int minSpeedForShut = (int)testForceDirt1;
				
				int minSpeedForShut2 = (int)(topSpeed * 0.5f);
								
				float particleVelocity = 0.55f;
											
				if(wheelie || throttle)
				{
					if(velocityMagnitude >= minSpeedForShut2)
					{
						particleWheelRearDirt.emit = false;
					}
					else if(velocityMagnitude >= minSpeedForShut && velocityMagnitude < minSpeedForShut2)
					{
						particleWheelRearDirt.emit = true;
					}
					else if(velocityMagnitude >= 0 && velocityMagnitude <= minSpeedForShut)
					{
						particleWheelRearDirt.emit = false;
					}
					else if(velocityMagnitude < 0 && velocityMagnitude >= -minSpeedForShut)
					{
						particleWheelRearDirt.emit = false;
					}
					else if(velocityMagnitude < -minSpeedForShut)
					{
						particleWheelRearDirt.emit = false;
					}				
								
					if(vehicleType == VehicleType.Bicycle)
					{
						// Particles move back along local x at -0.55 * (top - v), so top 23 and v
						// 5 give -9.9, and bicycles use 0.35 of that (-3.47) with half-size
						// particles. Size is 0.3 + 0.1 * (1 - v/top), within [0.3, 0.4].
						float mult1 = -particleVelocity * (-velocityMagnitude + topSpeed) * 0.35f;
						
						Vector3 localVel1 = particleWheelRearDirt.localVelocity;
						localVel1.x = mult1;
						particleWheelRearDirt.localVelocity = localVel1;
						
						particleWheelRearDirt.minSize = Mathf.Clamp(0.3f + (0.1f - velocityMagnitude / topSpeed * 0.1f), 0.3f, 0.4f) * 0.5f;
						particleWheelRearDirt.maxSize = Mathf.Clamp(0.3f + (0.1f - velocityMagnitude / topSpeed * 0.1f), 0.3f, 0.4f) * 0.5f;
					}
					else if(vehicleType == VehicleType.Motorbike)
					{
						float mult1 = -particleVelocity * (-velocityMagnitude + topSpeed);
						
						Vector3 localVel1 = particleWheelRearDirt.localVelocity;
						localVel1.x = mult1;
						particleWheelRearDirt.localVelocity = localVel1;
						
						particleWheelRearDirt.minSize = Mathf.Clamp(0.3f + (0.1f - velocityMagnitude / topSpeed * 0.1f), 0.3f, 0.4f);
						particleWheelRearDirt.maxSize = Mathf.Clamp(0.3f + (0.1f - velocityMagnitude / topSpeed * 0.1f), 0.3f, 0.4f);
					}				
				}
				else
				{
					particleWheelRearDirt.emit = false;	
				}
			}
			else
			{
				particleWheelRearDirt.emit = false;
			}
		}
	}
	
	/// <summary>
	/// Spark emitters follow kipinoi, with emission rate 30 * Clamp(speed squared / 50, 0, 1). 5
	/// m/s gives 15, and about 7.1 m/s or faster gives the full 30.
	/// </summary>
	public virtual void doKipinointi()
	{
		if(kipinoi)
		{
			takaLokariKipina1.emit = true; //sperks behind motocycle
			takaLokariKipina2.emit = true; //sperks behind motocycle
			
			float somevel1 = 30 * Mathf.Clamp(((Component)this).rigidbody.velocity.sqrMagnitude / 50, 0, 1);
			((Component)takaLokariKipina1).particleEmitter.minEmission = somevel1;
			((Component)takaLokariKipina1).particleEmitter.maxEmission = somevel1;
			((Component)takaLokariKipina2).particleEmitter.minEmission = somevel1;
			((Component)takaLokariKipina2).particleEmitter.maxEmission = somevel1;
		}
		else
		{
			takaLokariKipina1.emit = false; //sperks behind motocycle
			takaLokariKipina2.emit = false; //sperks behind motocycle
		}
	}
}

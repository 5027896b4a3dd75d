/*
 * Produces an engine sound through `engine` each frame by working out an RPM and a load value from
 * the input flags and wheel contact that `carScript` exposes, and crossfades it against one of
 * four AudioSources in ASCorteDeGiroList. Start finds the lap-time manager and car, fills that
 * list, and for any vehicle other than a bicycle reads the saved sound index, sets the per-sound
 * ranges through InitEngineSoundParams and starts the engine event at minRpm and minLoad. Update
 * then runs one of four per-sound models (doEngineSound0 to doEngineSound3), or CorteDeGiro4 while
 * btnCorteDeGiroTouched is held, and pushes currentRpm and currentLoad to the engine. The models
 * keep their state across frames in shared fields: the throttle and wheelie start times and the
 * rear-wheel separation state. ASCorteDeGiroList must hold its four sources before
 * InitEngineSoundParams indexes it, which is why Start fills the list first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityScript.Lang;

[Serializable]
public class EnginePreviewerJS : MonoBehaviour {
    /// <summary>
    /// Set in Start from the scene object named "LapTimeManager". Through it come carScript,
    /// chosenCarInd and the touchManager2 flags that Update reads every frame.
    /// </summary>
    public LapTimeManagerScript lapTimeManager;
    public CarScript carScript;
    /// <summary>
    /// Every sound call goes through this reference, keyed by eventName, so it must be assigned in
    /// the inspector.
    /// </summary>
    public EnginePreviewer engine;
    public AudioSource ASRoadSurface;
    /// <summary>
    /// InitEngineSoundParams sets this to one of four event keys. If chosenEngineSound is outside
    /// 0..3, it keeps its serialized value.
    /// </summary>
    public string eventName;
    /// <summary>
    /// Written by the doEngineSound methods and CorteDeGiro4, then sent to the engine in Update. It
    /// is not always kept within maxRpm: while the rear wheel is airborne it can reach 1.04 or
    /// 1.065 times maxRpm.
    /// </summary>
    public float currentRpm;
    public float currentLoad;
    /// <summary>
    /// These four ranges are defaults only. InitEngineSoundParams overwrites them for sound indices
    /// 0..3.
    /// </summary>
    public float minRpm = 4000;
    public float maxRpm = 10500;
    public float minLoad = 0.5f;
    public float maxLoad = 1f;
    /// <summary>
    /// Indexes both listEngineVolumes and ASCorteDeGiroList, so it is expected to be 0..3. With any
    /// other value Update runs no model, and the list lookups throw.
    /// </summary>
    public int chosenEngineSound;
    /// <summary>
    /// The throttle pair marks the frame on which throttle began. For the first 0.2 s the load
    /// eases down by 0.01 per frame, and after that it jumps to maxLoad. Any branch that is not a
    /// throttle branch clears the flag, so the next throttle press starts a new window.
    /// </summary>
    public bool throttlingStarted;
    public float throttlingStartTime;
    /// <summary>
    /// The wheelie counterpart of the throttle pair, with the same 0.2 s rule, measured from
    /// wheelingStartTime.
    /// </summary>
    public bool wheelingStarted;
    public float wheelingStartTime;
    public bool burningWheelThrottleEnded;
    public bool burningWheelWheelieEnded;
    /// <summary>
    /// False only for bicycles. It gates all of Update and UnPauseCorteDeGiro.
    /// </summary>
    public bool doEngineSound;
    /// <summary>
    /// True from the first frame the rear wheel is off the ground under throttle or wheelie.
    /// separationRpm keeps the RPM from that frame, and rearWheelReturnedGroundTime marks the
    /// landing that starts the 0.5 s pull back toward it.
    /// </summary>
    public bool rearWheelSeparatedGround;
    public float separationRpm;
    public float rearWheelReturnedGroundTime;
    /// <summary>
    /// Filled in Start only for engine vehicles. It holds the base engine volume for each sound
    /// index.
    /// </summary>
    public List<float> listEngineVolumes;
    /// <summary>
    /// Start appends four sources in a fixed order, so the list position matches chosenEngineSound.
    /// </summary>
    public List<AudioSource> ASCorteDeGiroList;
    /// <summary>
    /// CorteDeGiro4 sets this as a fraction of maxRpm. currentRpm is pinned to maxRpm times this
    /// fraction while the button is held.
    /// </summary>
    public float rpmLimit;
    public float rpmInc;
    public float rpmDec;
    /// <summary>
    /// Both volumes ramp by a fixed step per frame, not scaled by Time.deltaTime, so how long a
    /// fade takes depends on frame rate. For example, the engine volume climbs from 0.5 to 1 in 20
    /// frames at 0.025 per frame.
    /// </summary>
    public float currEngineVol;
    public float currCorteDeGiroVol;
    
    public virtual void Start() {
        // GameObject.Find looks up by name, so the scene needs objects with exactly these names.
        // carScript is taken from the manager rather than found separately.
        lapTimeManager = GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript)) as LapTimeManagerScript;
        carScript = lapTimeManager.carScript;
        // The order of these four Add calls sets which source answers to each sound index: 0, 1,
        // 2, 3.
        ASCorteDeGiroList.Add(GameObject.Find("ASCorteDeGiroStroke2").GetComponent(typeof(AudioSource)) as AudioSource);
        ASCorteDeGiroList.Add(GameObject.Find("ASCorteDeGiroStroke4").GetComponent(typeof(AudioSource)) as AudioSource);
        ASCorteDeGiroList.Add(GameObject.Find("ASCorteDeGiroSportBike").GetComponent(typeof(AudioSource)) as AudioSource);
        ASCorteDeGiroList.Add(GameObject.Find("ASCorteDeGiroChopper").GetComponent(typeof(AudioSource)) as AudioSource);
        // Bicycles return early below. That leaves listEngineVolumes, eventName and the engine
        // untouched, which is why the other methods check vehicle type or doEngineSound before
        // using them.
        if (carScript.vehicleType == VehicleType.Bicycle) {
            doEngineSound = false;
        } else {
            doEngineSound = true;
        }
        if (!doEngineSound) {
            return;
        }
        // Base volume for each sound index. For example, index 3 plays at 0.85 and index 2 at 0.4
        // when sound effects are on.
        listEngineVolumes = new List<float>(new float[] {0.45f, 0.6f, 0.4f, 0.85f});
        // The key ends with the car index, so each car keeps its own choice. For example, car 2
        // reads "ChosenEngineSoundForChosenCar2", and if nothing has been saved, index 1 is used.
        chosenEngineSound = PlayerPrefs.GetInt("ChosenEngineSoundForChosenCar" + lapTimeManager.chosenCarInd, 1);
        // This must run before StartEngine, because it sets eventName and minRpm/minLoad used on
        // the next lines. It also starts the matching list source playing.
        InitEngineSoundParams();
        // Volume is set to 0 before the event starts, and raised to the base volume afterwards
        // only when sfx is on.
        engine.SetVolume(eventName, 0);
        engine.StartEngine(eventName, minRpm, minLoad);
        if (lapTimeManager.touchManager2.sfx) {
            engine.SetVolume(eventName, listEngineVolumes[chosenEngineSound]);
        } else {
            engine.SetVolume(eventName, 0);
        }
    }
    
    /// <summary>
    /// Applies only to the Motorbike type. While sfx stays on and the game is not paused, the next
    /// Update replaces this volume with currEngineVol or the CorteDeGiro4 level.
    /// </summary>
    public virtual void SfxOn() {
        if (carScript.vehicleType == VehicleType.Motorbike) {
            engine.SetVolume(eventName, listEngineVolumes[chosenEngineSound]);
        }
    }
    
    public virtual void SfxOff() {
        if (carScript.vehicleType == VehicleType.Motorbike) {
            engine.SetVolume(eventName, 0);
        }
    }
    
    /// <summary>
    /// Maps the sound index to an event key and to its RPM and load ranges. For indices 1 and 2,
    /// minLoad equals maxLoad at 0.5, so setting the load to maxLoad gives the same value as its
    /// minimum.
    /// </summary>
    public virtual void InitEngineSoundParams() {
        if (chosenEngineSound == 0) {
            eventName = "2_Stroke_MX";
            minRpm = 3500;
            maxRpm = 9500;
            minLoad = 0.25f;
            maxLoad = 1;
        } else if (chosenEngineSound == 1) {
            eventName = "4stroke_Sample";
            minRpm = 2500;
            maxRpm = 9500;
            minLoad = 0.5f;
            maxLoad = 0.5f;
        } else if (chosenEngineSound == 2) {
            eventName = "Sportsbike1";
            minRpm = 2100;
            maxRpm = 12000;
            minLoad = 0.5f;
            maxLoad = 0.5f;
        } else if (chosenEngineSound == 3) {
            eventName = "Chopper";
            minRpm = 1000;
            maxRpm = 5000;
            minLoad = 0.25f;
            maxLoad = 1f;
        }
        // Starts the chosen source at whatever volume it already has. From then on, Update and
        // CorteDeGiro4 set that volume each frame.
        ASCorteDeGiroList[chosenEngineSound].Play();
    }
    
    /// <summary>
    /// Stops the limiter source only if it is playing. UnPauseCorteDeGiro restarts it only if it is
    /// stopped, so repeated calls do nothing extra, and never on a bicycle, which has no limiter sound.
    /// </summary>
    public virtual void PauseCorteDeGiro() {
        if (ASCorteDeGiroList[chosenEngineSound].isPlaying) {
            ASCorteDeGiroList[chosenEngineSound].Stop();
        }
    }
    
    public virtual void UnPauseCorteDeGiro() {
        if (doEngineSound && !ASCorteDeGiroList[chosenEngineSound].isPlaying) {
            ASCorteDeGiroList[chosenEngineSound].Play();
        }
    }
    
    public virtual void Update() {
        // Nothing changes while there is no engine sound, sfx is off or the game is paused. RPM,
        // load and both volumes resume from their last values.
        if (!doEngineSound || !lapTimeManager.touchManager2.sfx || lapTimeManager.touchManager2.paused) {
            return;
        }
        // Normal driving: the chosen model updates currentRpm and currentLoad, and then the two
        // volumes crossfade back toward the engine.
        if (!lapTimeManager.touchManager2.btnCorteDeGiroTouched) {
            if (chosenEngineSound == 0) {
                doEngineSound0();
            } else if (chosenEngineSound == 1) {
                doEngineSound1();
            } else if (chosenEngineSound == 2) {
                doEngineSound2();
            } else if (chosenEngineSound == 3) {
                doEngineSound3();
            }
            engine.SetRpm(eventName, currentRpm);
            engine.SetLoad(eventName, currentLoad);
            // The 0.35 ceiling cuts a level left near 1 by CorteDeGiro4 down to 0.35 on the first
            // frame, and it then falls 0.025 per frame, reaching 0 after 14 more frames. The
            // engine volume floor of 0.5 likewise lifts a volume of 0.3 straight to 0.5.
            currCorteDeGiroVol = Mathf.Clamp(currCorteDeGiroVol - 0.025f, 0, 0.35f);
            ASCorteDeGiroList[chosenEngineSound].volume = currCorteDeGiroVol;
            currEngineVol = Mathf.Clamp(currEngineVol + 0.025f, 0.5f, 1);
            engine.SetVolume(eventName, currEngineVol);
        } else if (lapTimeManager.touchManager2.btnCorteDeGiroTouched) {
            CorteDeGiro4(chosenEngineSound);
            engine.SetRpm(eventName, currentRpm);
            engine.SetLoad(eventName, currentLoad);
        }
    }
    
    /// <summary>
    /// Each frame it pins the RPM at a fixed fraction of maxRpm and moves volume from the engine to
    /// the list source. For example, sound 2 gives 12000 × 0.95 = 11400 RPM, and sound 3 gives 5000
    /// × 0.925 = 4625. For an index outside 0..3, rpmLimit keeps its previous value and neither
    /// volume changes.
    /// </summary>
    public virtual void CorteDeGiro4(int _ind) {
        int soundIndex = _ind;
        if (soundIndex == 0) {
            rpmLimit = 0.95f;
            rpmInc = 150;
            rpmDec = 120;
        } else if (soundIndex == 1) {
            rpmLimit = 0.95f;
            rpmInc = 150;
            rpmDec = 120;
        } else if (soundIndex == 2) {
            rpmLimit = 0.95f;
            rpmInc = 200;
            rpmDec = 200;
        } else if (soundIndex == 3) {
            rpmLimit = 0.925f;
            rpmInc = 150;
            rpmDec = 120;
        }
        currentRpm = maxRpm * rpmLimit;
        if (_ind == 0) {
            // The 0.9 floor lifts the source to at least 0.9 on the first frame, and it then rises
            // 0.035 per frame to 1 (0.9, 0.935, 0.97, 1). The engine volume is cut to its ceiling
            // at once, 0.3 here, and then drops 0.035 per frame to 0.15.
            currCorteDeGiroVol = Mathf.Clamp(currCorteDeGiroVol + 0.035f, 0.9f, 1);
            ASCorteDeGiroList[_ind].volume = currCorteDeGiroVol;
            currEngineVol = Mathf.Clamp(currEngineVol - 0.035f, 0.15f, 0.3f);
            engine.SetVolume(eventName, currEngineVol);
        } else if (_ind == 1) {
            currCorteDeGiroVol = Mathf.Clamp(currCorteDeGiroVol + 0.035f, 0.9f, 1);
            ASCorteDeGiroList[_ind].volume = currCorteDeGiroVol;
            // Sound 1 lets the engine stay louder, up to 0.7, and fade all the way to 0.
            currEngineVol = Mathf.Clamp(currEngineVol - 0.035f, 0, 0.7f);
            engine.SetVolume(eventName, currEngineVol);
        } else if (_ind == 2) {
            currCorteDeGiroVol = Mathf.Clamp(currCorteDeGiroVol + 0.035f, 0.9f, 1);
            ASCorteDeGiroList[_ind].volume = currCorteDeGiroVol;
            // Sound 2 fades the engine more slowly, 0.02 per frame, within 0.1 to 0.3.
            currEngineVol = Mathf.Clamp(currEngineVol - 0.02f, 0.1f, 0.3f);
            engine.SetVolume(eventName, currEngineVol);
        } else if (_ind == 3) {
            currCorteDeGiroVol = Mathf.Clamp(currCorteDeGiroVol + 0.035f, 0.9f, 1);
            ASCorteDeGiroList[_ind].volume = currCorteDeGiroVol;
            currEngineVol = Mathf.Clamp(currEngineVol - 0.035f, 0, 0.75f);
            engine.SetVolume(eventName, currEngineVol);
        }
    }
    
    /// <summary>
    /// Four of the six input blocks below take throttle and wheelie as opposite flags and the last
    /// two require both off, so none of them runs when throttle and wheelie are both set. In that
    /// case only the rear-wheel block at the end changes the RPM. The rear-wheel block runs after
    /// whichever input block applied and can override its result.
    /// </summary>
    public virtual void doEngineSound0() {
        // With throttle and brake together, the RPM rises 100 per frame up to 0.8 × maxRpm, which
        // is 7600 for this sound's 9500 maximum.
        if (carScript.throttle && !carScript.wheelie && carScript.brake) {
            wheelingStarted = false;
            if (!throttlingStarted) {
                throttlingStarted = true;
                throttlingStartTime = Time.time;
            }
            currentRpm = Mathf.Clamp(currentRpm + 100, minRpm, maxRpm * 0.8f);
            if (Time.time - throttlingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.51f, maxLoad);
            }
        }
        // Free throttle lifts the RPM to at least 1.25 × minRpm (4375), then adds a step that
        // shrinks as the RPM rises. With maxRpm 9500 the step is +150 below 4750, +90 below 6175,
        // +50 below 7600 and +15 below 9500, and nothing from 9500 up.
        if (carScript.throttle && !carScript.wheelie && !carScript.brake) {
            wheelingStarted = false;
            if (!throttlingStarted) {
                throttlingStarted = true;
                throttlingStartTime = Time.time;
            }
            if (currentRpm < minRpm * 1.25f) {
                currentRpm = minRpm * 1.25f;
            }
            if (currentRpm < maxRpm * 0.4f) {
                currentRpm += 300;
            } else if (currentRpm < maxRpm * 0.5f) {
                currentRpm += 150;
            } else if (currentRpm < maxRpm * 0.65f) {
                currentRpm += 90;
            } else if (currentRpm < maxRpm * 0.8f) {
                currentRpm += 50;
            } else if (currentRpm < maxRpm * 1) {
                currentRpm += 15;
            }
            // Both pulls below can apply on the same frame, and each moves 10% toward a
            // speed-proportional target. For example, at half of topSpeed the target is 4750, so
            // 6000 becomes 5875 after one pull and about 5762 after both.
            if (carScript.kipinoi) {
                var newRpm = maxRpm * carScript.velocityMagnitude / carScript.topSpeed;
                currentRpm = Mathf.Lerp(currentRpm, newRpm, 0.1f);
            }
            if (carScript.RearWheelIsGrounded()) {
                var newRpm = maxRpm * carScript.velocityMagnitude / carScript.topSpeed;
                currentRpm = Mathf.Lerp(currentRpm, newRpm, 0.1f);
            }
            if (Time.time - throttlingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.51f, maxLoad);
            }
        }
        // Wheelie with brake mirrors throttle with brake but uses the wheelie timer.
        if (carScript.wheelie && !carScript.throttle && carScript.brake) {
            throttlingStarted = false;
            if (!wheelingStarted) {
                wheelingStarted = true;
                wheelingStartTime = Time.time;
            }
            currentRpm = Mathf.Clamp(currentRpm + 100, minRpm, maxRpm * 0.8f);
            if (Time.time - wheelingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.51f, maxLoad);
            }
        }
        // Below speed 2 the RPM climbs 125 per frame up to maxRpm. Otherwise it eases toward the
        // rotation of the first grounded rear collider, checked in the order shown. That rotation
        // is scaled by 30, by 45 for helper 1, and by 30 × 3 × 1.25 = 112.5 for helpers 2 to 5. If
        // no rear collider is grounded, only the clamp applies.
        if (carScript.wheelie && !carScript.throttle && !carScript.brake) {
            throttlingStarted = false;
            if (!wheelingStarted) {
                wheelingStarted = true;
                wheelingStartTime = Time.time;
            }
            if (carScript.velocityMagnitude < 2f) {
                currentRpm = Mathf.Clamp(currentRpm + 125, minRpm, maxRpm);
            } else {
                var magnitude = 30;
                var smooth = 0.1f;
                var multiplier = 3f;
                if (carScript.wheelColliderRear.isGrounded) {
                    // Example: a rear rotation of 200 gives a target of 6000, so an RPM of 4000
                    // moves to 4200. The clamp below then caps it at 0.7 × 9500 = 6650.
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRear.rpm * magnitude, smooth);
                } else if (carScript.wheelColliderRearHelper1.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper1.rpm * magnitude * 1.5f, smooth);
                } else if (carScript.wheelColliderRearHelper2.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper2.rpm * magnitude * multiplier * 1.25f, smooth);
                } else if (carScript.wheelColliderRearHelper3.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper3.rpm * magnitude * multiplier * 1.25f, smooth);
                } else if (carScript.wheelColliderRearHelper4.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper4.rpm * magnitude * multiplier * 1.25f, smooth);
                } else if (carScript.wheelColliderRearHelper5.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper5.rpm * magnitude * multiplier * 1.25f, smooth);
                }
                currentRpm = Mathf.Clamp(currentRpm, minRpm, maxRpm * 0.7f);
            }
            if (Time.time - wheelingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                // Unlike the other timed branches, this load floor is minLoad rather than 0.51.
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, minLoad, maxLoad);
            }
        }
        // Brake alone lets the revs fall by 25 per frame while the front wheel is in the air and
        // by 100 once it is grounded. The load clamp to at most 0.5 cuts a higher load, such as 1,
        // straight to 0.5.
        if (!carScript.throttle && !carScript.wheelie && carScript.brake) {
            throttlingStarted = false;
            wheelingStarted = false;
            if (!carScript.wheelColliderFront.isGrounded) {
                currentRpm = Mathf.Clamp(currentRpm - 25, minRpm, maxRpm);
            } else {
                currentRpm = Mathf.Clamp(currentRpm - 100, minRpm, maxRpm);
            }
            currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.1f, 0.5f);
        }
        // Coasting: below speed 1 the revs drop fastest (125 per frame). With the front wheel
        // airborne they drop 25 per frame, and otherwise 30. Both timers are cleared so the next
        // press restarts the 0.2 s window.
        if (!carScript.throttle && !carScript.wheelie && !carScript.brake) {
            if (carScript.velocityMagnitude < 1) {
                currentRpm = Mathf.Clamp(currentRpm - 125, minRpm, maxRpm);
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.1f, maxLoad);
            } else if (!carScript.wheelColliderFront.isGrounded) {
                currentRpm = Mathf.Clamp(currentRpm - 25, minRpm, maxRpm);
                currentLoad = Mathf.Clamp(currentLoad - 0.0075f, 0.1f, 0.51f);
            } else {
                currentRpm = Mathf.Clamp(currentRpm - 30, minRpm, maxRpm);
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.1f, 0.51f);
            }
            throttlingStarted = false;
            wheelingStarted = false;
        }
        // On the landing frame after a tracked separation, the time is recorded. For the next 0.5
        // s the RPM is pulled toward separationRpm by a factor of 10 × Time.deltaTime, about 0.167
        // per frame at 60 fps. Mathf.Lerp clamps that factor to 1, so below 10 fps it snaps
        // straight to separationRpm.
        if (carScript.RearWheelIsGrounded()) {
            if (rearWheelSeparatedGround) {
                rearWheelSeparatedGround = false;
                rearWheelReturnedGroundTime = Time.time;
            }
            if (Time.time - rearWheelReturnedGroundTime >= 0.5f) {
            // skip
            } else {
                currentRpm = Mathf.Lerp(currentRpm, separationRpm, 10 * Time.deltaTime);
            }
        } else if (!carScript.RearWheelIsGrounded()) {
            // Only an airborne wheel under throttle or wheelie starts tracking. Leaving the ground
            // with neither flag set does not set rearWheelSeparatedGround, so that landing has no
            // pull back. Each such frame adds 150, up to 1.04 × maxRpm (9880 here).
            if (carScript.throttle || carScript.wheelie) {
                if (!rearWheelSeparatedGround) {
                    rearWheelSeparatedGround = true;
                    separationRpm = currentRpm;
                }
                currentRpm += 150;
                if (currentRpm <= maxRpm * 1.04f) {
                } else {
                    currentRpm = maxRpm * 1.04f;
                }
            }
        }
    }
    
    /// <summary>
    /// Same structure and branch order as doEngineSound0. The differences are the numbers:
    /// brake-branch caps at 0.75 × maxRpm, smaller throttle steps, a gentler wheelie ease, and a
    /// higher airborne ceiling.
    /// </summary>
    public virtual void doEngineSound1() {
        if (carScript.throttle && !carScript.wheelie && carScript.brake) {
            wheelingStarted = false;
            if (!throttlingStarted) {
                throttlingStarted = true;
                throttlingStartTime = Time.time;
            }
            // With maxRpm 9500, the cap is 0.75 × 9500 = 7125.
            currentRpm = Mathf.Clamp(currentRpm + 100, minRpm, maxRpm * 0.75f);
            if (Time.time - throttlingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.51f, maxLoad);
            }
        }
        if (carScript.throttle && !carScript.wheelie && !carScript.brake) {
            wheelingStarted = false;
            if (!throttlingStarted) {
                throttlingStarted = true;
                throttlingStartTime = Time.time;
            }
            if (currentRpm < minRpm * 1.25f) {
                currentRpm = minRpm * 1.25f;
            }
            // The throttle floor here is 1.25 × 2500 = 3125. Above it the steps are +125 below
            // 4750, +75 below 6175, +35 below 7600 and +10 below 9500.
            if (currentRpm < maxRpm * 0.2f) {
                currentRpm += 250;
            } else if (currentRpm < maxRpm * 0.5f) {
                currentRpm += 125;
            } else if (currentRpm < maxRpm * 0.65f) {
                currentRpm += 75;
            } else if (currentRpm < maxRpm * 0.8f) {
                currentRpm += 35;
            } else if (currentRpm < maxRpm * 1) {
                currentRpm += 10;
            }
            if (carScript.kipinoi) {
                var newRpm = maxRpm * carScript.velocityMagnitude / carScript.topSpeed;
                currentRpm = Mathf.Lerp(currentRpm, newRpm, 0.1f);
            }
            if (carScript.RearWheelIsGrounded()) {
                var newRpm = maxRpm * carScript.velocityMagnitude / carScript.topSpeed;
                currentRpm = Mathf.Lerp(currentRpm, newRpm, 0.1f);
            }
            if (Time.time - throttlingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.51f, maxLoad);
            }
        }
        if (carScript.wheelie && !carScript.throttle && carScript.brake) {
            throttlingStarted = false;
            if (!wheelingStarted) {
                wheelingStarted = true;
                wheelingStartTime = Time.time;
            }
            currentRpm = Mathf.Clamp(currentRpm + 100, minRpm, maxRpm * 0.75f);
            if (Time.time - wheelingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, minLoad, maxLoad);
            }
        }
        if (carScript.wheelie && !carScript.throttle && !carScript.brake) {
            throttlingStarted = false;
            if (!wheelingStarted) {
                wheelingStarted = true;
                wheelingStartTime = Time.time;
            }
            if (carScript.velocityMagnitude < 2f) {
                currentRpm = Mathf.Clamp(currentRpm + 125, minRpm, maxRpm);
            } else {
                // Easing is 5% per frame, and helpers 2 to 5 scale the rotation by 30 × 2.75 ×
                // 1.25 = 103.125.
                var magnitude = 30;
                var smooth = 0.05f;
                var multiplier = 2.75f;
                if (carScript.wheelColliderRear.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRear.rpm * magnitude, smooth);
                } else if (carScript.wheelColliderRearHelper1.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper1.rpm * magnitude * 1.5f, smooth);
                } else if (carScript.wheelColliderRearHelper2.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper2.rpm * magnitude * multiplier * 1.25f, smooth);
                } else if (carScript.wheelColliderRearHelper3.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper3.rpm * magnitude * multiplier * 1.25f, smooth);
                } else if (carScript.wheelColliderRearHelper4.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper4.rpm * magnitude * multiplier * 1.25f, smooth);
                } else if (carScript.wheelColliderRearHelper5.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper5.rpm * magnitude * multiplier * 1.25f, smooth);
                }
                currentRpm = Mathf.Clamp(currentRpm, minRpm, maxRpm * 0.7f);
            }
            if (Time.time - wheelingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, minLoad, maxLoad);
            }
        }
        if (!carScript.throttle && !carScript.wheelie && carScript.brake) {
            throttlingStarted = false;
            wheelingStarted = false;
            if (!carScript.wheelColliderFront.isGrounded) {
                currentRpm = Mathf.Clamp(currentRpm - 25, minRpm, maxRpm);
            } else {
                currentRpm = Mathf.Clamp(currentRpm - 100, minRpm, maxRpm);
            }
            currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.1f, 0.5f);
        }
        // Coasting while the front wheel is airborne drops only 20 per frame, and both coasting
        // load clamps use maxLoad as the ceiling instead of 0.51.
        if (!carScript.throttle && !carScript.wheelie && !carScript.brake) {
            if (carScript.velocityMagnitude < 1) {
                currentRpm = Mathf.Clamp(currentRpm - 125, minRpm, maxRpm);
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.1f, maxLoad);
            } else if (!carScript.wheelColliderFront.isGrounded) {
                currentRpm = Mathf.Clamp(currentRpm - 20, minRpm, maxRpm);
                currentLoad = Mathf.Clamp(currentLoad - 0.0075f, 0.1f, maxLoad);
            } else {
                currentRpm = Mathf.Clamp(currentRpm - 30, minRpm, maxRpm);
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.1f, maxLoad);
            }
            throttlingStarted = false;
            wheelingStarted = false;
        }
        if (carScript.RearWheelIsGrounded()) {
            if (rearWheelSeparatedGround) {
                rearWheelSeparatedGround = false;
                rearWheelReturnedGroundTime = Time.time;
            }
            if (Time.time - rearWheelReturnedGroundTime >= 0.5f) {
            // skip
            } else {
                currentRpm = Mathf.Lerp(currentRpm, separationRpm, 10 * Time.deltaTime);
            }
        } else if (!carScript.RearWheelIsGrounded()) {
            // The airborne ceiling for this sound is 1.065 × 9500 = 10117.5.
            if (carScript.throttle || carScript.wheelie) {
                if (!rearWheelSeparatedGround) {
                    rearWheelSeparatedGround = true;
                    separationRpm = currentRpm;
                }
                currentRpm += 150;
                if (currentRpm <= maxRpm * 1.065f) {
                } else {
                    currentRpm = maxRpm * 1.065f;
                }
            }
        }
    }
    
    /// <summary>
    /// Same structure as doEngineSound0, tuned for a 12000 maximum. Brake-branch steps are +200
    /// capped at 9600, and braking and coasting drop the revs faster (35 or 125 with brake, and
    /// 150, 35 or 40 when coasting).
    /// </summary>
    public virtual void doEngineSound2() {
        if (carScript.throttle && !carScript.wheelie && carScript.brake) {
            wheelingStarted = false;
            if (!throttlingStarted) {
                throttlingStarted = true;
                throttlingStartTime = Time.time;
            }
            currentRpm = Mathf.Clamp(currentRpm + 200, minRpm, maxRpm * 0.8f);
            if (Time.time - throttlingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.51f, maxLoad);
            }
        }
        if (carScript.throttle && !carScript.wheelie && !carScript.brake) {
            wheelingStarted = false;
            if (!throttlingStarted) {
                throttlingStarted = true;
                throttlingStartTime = Time.time;
            }
            // The floor is 1.25 × 2100 = 2625. With maxRpm 12000 the steps are +175 below 6000,
            // +75 below 7800, +25 below 9600 and +15 below 12000.
            if (currentRpm < minRpm * 1.25f) {
                currentRpm = minRpm * 1.25f;
            }
            if (currentRpm < maxRpm * 0.2f) {
                currentRpm += 250;
            } else if (currentRpm < maxRpm * 0.5f) {
                currentRpm += 175;
            } else if (currentRpm < maxRpm * 0.65f) {
                currentRpm += 75;
            } else if (currentRpm < maxRpm * 0.8f) {
                currentRpm += 25;
            } else if (currentRpm < maxRpm * 1) {
                currentRpm += 15;
            }
            if (carScript.kipinoi) {
                var newRpm = maxRpm * carScript.velocityMagnitude / carScript.topSpeed;
                currentRpm = Mathf.Lerp(currentRpm, newRpm, 0.1f);
            }
            if (carScript.RearWheelIsGrounded()) {
                var newRpm = maxRpm * carScript.velocityMagnitude / carScript.topSpeed;
                currentRpm = Mathf.Lerp(currentRpm, newRpm, 0.1f);
            }
            if (Time.time - throttlingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.51f, maxLoad);
            }
        }
        if (carScript.wheelie && !carScript.throttle && carScript.brake) {
            throttlingStarted = false;
            if (!wheelingStarted) {
                wheelingStarted = true;
                wheelingStartTime = Time.time;
            }
            currentRpm = Mathf.Clamp(currentRpm + 200, minRpm, maxRpm * 0.8f);
            if (Time.time - wheelingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.51f, maxLoad);
            }
        }
        if (carScript.wheelie && !carScript.throttle && !carScript.brake) {
            throttlingStarted = false;
            if (!wheelingStarted) {
                wheelingStarted = true;
                wheelingStartTime = Time.time;
            }
            if (carScript.velocityMagnitude < 2f) {
                currentRpm = Mathf.Clamp(currentRpm + 125, minRpm, maxRpm);
            } else {
                // Easing is 5% per frame. Helper 1 scales by 45, and helpers 2 to 5 by 30 × 1.5 ×
                // 1.25 = 56.25, before the 0.7 × 12000 = 8400 cap.
                var magnitude = 30;
                var smooth = 0.05f;
                var multiplier = 1.5f;
                if (carScript.wheelColliderRear.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRear.rpm * magnitude, smooth);
                } else if (carScript.wheelColliderRearHelper1.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper1.rpm * magnitude * 1.5f, smooth);
                } else if (carScript.wheelColliderRearHelper2.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper2.rpm * magnitude * multiplier * 1.25f, smooth);
                } else if (carScript.wheelColliderRearHelper3.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper3.rpm * magnitude * multiplier * 1.25f, smooth);
                } else if (carScript.wheelColliderRearHelper4.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper4.rpm * magnitude * multiplier * 1.25f, smooth);
                } else if (carScript.wheelColliderRearHelper5.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper5.rpm * magnitude * multiplier * 1.25f, smooth);
                }
                currentRpm = Mathf.Clamp(currentRpm, minRpm, maxRpm * 0.7f);
            }
            if (Time.time - wheelingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, minLoad, maxLoad);
            }
        }
        if (!carScript.throttle && !carScript.wheelie && carScript.brake) {
            throttlingStarted = false;
            wheelingStarted = false;
            if (!carScript.wheelColliderFront.isGrounded) {
                currentRpm = Mathf.Clamp(currentRpm - 35, minRpm, maxRpm);
            } else {
                currentRpm = Mathf.Clamp(currentRpm - 125, minRpm, maxRpm);
            }
            currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.1f, 0.5f);
        }
        if (!carScript.throttle && !carScript.wheelie && !carScript.brake) {
            if (carScript.velocityMagnitude < 1) {
                currentRpm = Mathf.Clamp(currentRpm - 150, minRpm, maxRpm);
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.1f, maxLoad);
            } else if (!carScript.wheelColliderFront.isGrounded) {
                currentRpm = Mathf.Clamp(currentRpm - 35, minRpm, maxRpm);
                currentLoad = Mathf.Clamp(currentLoad - 0.0075f, 0.1f, 0.51f);
            } else {
                currentRpm = Mathf.Clamp(currentRpm - 40, minRpm, maxRpm);
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.1f, 0.51f);
            }
            throttlingStarted = false;
            wheelingStarted = false;
        }
        // The airborne ceiling here is 1.04 × 12000 = 12480.
        if (carScript.RearWheelIsGrounded()) {
            if (rearWheelSeparatedGround) {
                rearWheelSeparatedGround = false;
                rearWheelReturnedGroundTime = Time.time;
            }
            if (Time.time - rearWheelReturnedGroundTime >= 0.5f) {
            // skip
            } else {
                currentRpm = Mathf.Lerp(currentRpm, separationRpm, 10 * Time.deltaTime);
            }
        } else if (!carScript.RearWheelIsGrounded()) {
            if (carScript.throttle || carScript.wheelie) {
                if (!rearWheelSeparatedGround) {
                    rearWheelSeparatedGround = true;
                    separationRpm = currentRpm;
                }
                currentRpm += 150;
                if (currentRpm <= maxRpm * 1.04f) {
                } else {
                    currentRpm = maxRpm * 1.04f;
                }
            }
        }
    }
    
    /// <summary>
    /// Same structure as doEngineSound0, tuned for the 1000 to 5000 range. Both brake branches add
    /// 125 per frame up to 0.7 × 5000 = 3500, and the revs drop as in doEngineSound2.
    /// </summary>
    public virtual void doEngineSound3() {
        if (carScript.throttle && !carScript.wheelie && carScript.brake) {
            wheelingStarted = false;
            if (!throttlingStarted) {
                throttlingStarted = true;
                throttlingStartTime = Time.time;
            }
            currentRpm = Mathf.Clamp(currentRpm + 125, minRpm, maxRpm * 0.7f);
            if (Time.time - throttlingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.51f, maxLoad);
            }
        }
        if (carScript.throttle && !carScript.wheelie && !carScript.brake) {
            wheelingStarted = false;
            if (!throttlingStarted) {
                throttlingStarted = true;
                throttlingStartTime = Time.time;
            }
            // The floor is 1.25 × 1000 = 1250. With maxRpm 5000 the steps are +125 below 2500, +65
            // below 3250, +40 below 4000 and +15 below 5000.
            if (currentRpm < minRpm * 1.25f) {
                currentRpm = minRpm * 1.25f;
            }
            if (currentRpm < maxRpm * 0.2f) {
                currentRpm += 250;
            } else if (currentRpm < maxRpm * 0.5f) {
                currentRpm += 125;
            } else if (currentRpm < maxRpm * 0.65f) {
                currentRpm += 65;
            } else if (currentRpm < maxRpm * 0.8f) {
                currentRpm += 40;
            } else if (currentRpm < maxRpm * 1) {
                currentRpm += 15;
            }
            if (carScript.kipinoi) {
                var newRpm = maxRpm * carScript.velocityMagnitude / carScript.topSpeed;
                currentRpm = Mathf.Lerp(currentRpm, newRpm, 0.1f);
            }
            if (carScript.RearWheelIsGrounded()) {
                var newRpm = maxRpm * carScript.velocityMagnitude / carScript.topSpeed;
                currentRpm = Mathf.Lerp(currentRpm, newRpm, 0.1f);
            }
            if (Time.time - throttlingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.51f, maxLoad);
            }
        }
        if (carScript.wheelie && !carScript.throttle && carScript.brake) {
            throttlingStarted = false;
            if (!wheelingStarted) {
                wheelingStarted = true;
                wheelingStartTime = Time.time;
            }
            currentRpm = Mathf.Clamp(currentRpm + 125, minRpm, maxRpm * 0.7f);
            if (Time.time - wheelingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.51f, maxLoad);
            }
        }
        if (carScript.wheelie && !carScript.throttle && !carScript.brake) {
            throttlingStarted = false;
            if (!wheelingStarted) {
                wheelingStarted = true;
                wheelingStartTime = Time.time;
            }
            if (carScript.velocityMagnitude < 2f) {
                currentRpm = Mathf.Clamp(currentRpm + 125, minRpm, maxRpm);
            } else {
                // Easing is 10% per frame with helper scale 112.5. The clamp below is the lowest
                // of the four sounds, 0.52 × 5000 = 2600.
                var magnitude = 30;
                var smooth = 0.1f;
                var multiplier = 3f;
                if (carScript.wheelColliderRear.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRear.rpm * magnitude, smooth);
                } else if (carScript.wheelColliderRearHelper1.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper1.rpm * magnitude * 1.5f, smooth);
                } else if (carScript.wheelColliderRearHelper2.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper2.rpm * magnitude * multiplier * 1.25f, smooth);
                } else if (carScript.wheelColliderRearHelper3.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper3.rpm * magnitude * multiplier * 1.25f, smooth);
                } else if (carScript.wheelColliderRearHelper4.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper4.rpm * magnitude * multiplier * 1.25f, smooth);
                } else if (carScript.wheelColliderRearHelper5.isGrounded) {
                    currentRpm = Mathf.Lerp(currentRpm, carScript.wheelColliderRearHelper5.rpm * magnitude * multiplier * 1.25f, smooth);
                }
                currentRpm = Mathf.Clamp(currentRpm, minRpm, maxRpm * 0.52f);
            }
            if (Time.time - wheelingStartTime >= 0.2f) {
                currentLoad = maxLoad;
            } else {
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, minLoad, maxLoad);
            }
        }
        if (!carScript.throttle && !carScript.wheelie && carScript.brake) {
            throttlingStarted = false;
            wheelingStarted = false;
            if (!carScript.wheelColliderFront.isGrounded) {
                currentRpm = Mathf.Clamp(currentRpm - 35, minRpm, maxRpm);
            } else {
                currentRpm = Mathf.Clamp(currentRpm - 125, minRpm, maxRpm);
            }
            currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.1f, 0.5f);
        }
        if (!carScript.throttle && !carScript.wheelie && !carScript.brake) {
            if (carScript.velocityMagnitude < 1) {
                currentRpm = Mathf.Clamp(currentRpm - 150, minRpm, maxRpm);
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.1f, maxLoad);
            } else if (!carScript.wheelColliderFront.isGrounded) {
                currentRpm = Mathf.Clamp(currentRpm - 35, minRpm, maxRpm);
                currentLoad = Mathf.Clamp(currentLoad - 0.0075f, 0.1f, 0.51f);
            } else {
                currentRpm = Mathf.Clamp(currentRpm - 40, minRpm, maxRpm);
                currentLoad = Mathf.Clamp(currentLoad - 0.01f, 0.1f, 0.51f);
            }
            throttlingStarted = false;
            wheelingStarted = false;
        }
        // The airborne ceiling here is 1.04 × 5000 = 5200.
        if (carScript.RearWheelIsGrounded()) {
            if (rearWheelSeparatedGround) {
                rearWheelSeparatedGround = false;
                rearWheelReturnedGroundTime = Time.time;
            }
            if (Time.time - rearWheelReturnedGroundTime >= 0.5f) {
            // skip
            } else {
                currentRpm = Mathf.Lerp(currentRpm, separationRpm, 10 * Time.deltaTime);
            }
        } else if (!carScript.RearWheelIsGrounded()) {
            if (carScript.throttle || carScript.wheelie) {
                if (!rearWheelSeparatedGround) {
                    rearWheelSeparatedGround = true;
                    separationRpm = currentRpm;
                }
                currentRpm += 150;
                if (currentRpm <= maxRpm * 1.04f) {
                } else {
                    currentRpm = maxRpm * 1.04f;
                }
            }
        }
    }
    
    /// <summary>
    /// Repeats the field defaults. For sound indices 0..3, InitEngineSoundParams replaces all four
    /// in Start.
    /// </summary>
    public EnginePreviewerJS() {
        minRpm = 4000;
        maxRpm = 10500;
        minLoad = 0.5f;
        maxLoad = 1;
    }
}

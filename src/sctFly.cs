/*
 * Drives the player's flier, a camera object with a rigidbody and audio. The mouse's offset from
 * the screen centre steers it, the scroll wheel sets a target speed that the actual speed eases
 * toward, and a middle-button double click toggles a heads-up text. The public statics are shared
 * state: other scripts push hits, level names and flags in, and this one publishes position, speed
 * and HUD strings out. Damage is kept as the alpha of a black cube in front of the lens. It fades
 * over time, and above 0.9 it kills the flier by queuing the "Greed" level, which the next Update
 * loads.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class sctFly : MonoBehaviour {
	public static string sstrFly;
	public static string sstrHeading;
	/// <summary>
	/// Position and speed are republished every Update. svecLead is where the flier will be one
	/// step ahead at its current speed.
	/// </summary>
	public static Vector3 svecXYZ;
	public static Vector3 svecLead;
	public static float sfltSpeed;
	public static float sfltSpeedChange;
	/// <summary>
	/// Divides speed gains and multiplies speed losses; Start sets it to 1, so neither is scaled.
	/// </summary>
	public static float sfltUnderwater = 4;
	/// <summary>
	/// Either 1 or -1. Update calls Water when it differs from pintWater.
	/// </summary>
	public static int sintWater = 1;
	public static bool sbooUnderwater;
	public static bool sbooGotcha;
	/// <summary>
	/// A force set here is taken once by FixedUpdate and cleared. sfltHurtThisMuch is added to the
	/// blackout alpha with it.
	/// </summary>
	public static Vector3 svecEnemyForce;
	public static float sfltHurtThisMuch;
	public static bool sbooEmergencyRecalibrate;
	public static bool sbooCannotLeave;
	public static bool sbooFlierCannotSteer;
	public static bool sbooCommitSuicide;
	public static string sstrLevelName = string.Empty;
	public static float sfltTurnSpeed;
	public static string sstrWhoIsTalkingToMe = string.Empty;
	public static int sintLevelCompleted;
	public static int sintResurrectionsRequired;
	public GameObject pgobFlareUnburning;
	public GameObject pgobFlareBurning;
	public float pfltAttract = 3;
	public string pstrFlared0 = String.Empty;
	public string pstrFlared1 = String.Empty;
	public string pstrFlared2 = String.Empty;
	public string pstrFlared3 = String.Empty;
	public string pstrFlared4 = String.Empty;
	public string pstrFlared5 = String.Empty;

	AudioSource pausAudio;
	string pstrWindName;
	string pstrWindClip;
	string pstrClip;
	bool pbooLoop;
	float pfltVolume;
	bool pbooFlierUnderwater;
	bool pbooAudioPlayWhenUnderwaterNOTAbove;
	/// <summary>
	/// Starts all zero, so the cube begins black and fully transparent. Its alpha is the damage
	/// level.
	/// </summary>
	Color pclrBlackout;
	GameObject pcubBlackout;
	AudioSource pausBlackout;
	Camera cam;
	/// <summary>
	/// One character per degree. The label for 0 sits about 32 characters in, and the labels run
	/// past a full turn, so Substring(pintHeading, 64) centres the heading in the strip.
	/// </summary>
	string pstrCompass = " 330       340       350        0         10        20        30        40        50        60        70        80        90       100       110       120       130       140       150       160       170       180       190       200       210       220       230       240       250       260       270       280       290       300       310       320       330       340       350        0         10        20        30";
	/// <summary>
	/// Impact speed thresholds used by SpeedTest, before scaling by its argument.
	/// </summary>
	float pfltEndurable = 8;
	float pfltLifeThreatening = 12;
	float pfltFatal = 16;
	int pintFireball;
	int pintHeading;
	float pfltLook;
	float pfltMouseWheelClickTime;
	bool pbooHeadsUp;
	GameObject pgobMarker;
	bool pbooDead;
	Vector3 pvecEnemyForce;
	float pfltEnemyForceTime;
	/// <summary>
	/// Seconds that an enemy push keeps acting.
	/// </summary>
	float pfltEnemyForceDuration = 4;
	int pintResurrectionsRequired;
	/// <summary>
	/// Screen centre, the reference point from which the mouse offset is measured.
	/// </summary>
	Vector2 pvc2MM;
	float pfltSpeedTarget;
	float pfltSpeed;
	float pfltSpeedMultiply = 4;
	float pfltSpeedPrevious;
	float pfltSpeedTargetPrevious;
	float pfltRotateSpeed = 3;
	Color pclrAmbientOriginal;
	int pintWater;

	public virtual void Start () {
		// Kept so LevelLoad can restore the ambient light.
		pclrAmbientOriginal = RenderSettings.ambientLight;
		sbooUnderwater = false;
		sfltUnderwater = 1;
		sintWater = 1;
		// Synced here so Water does not fire on the first frame.
		pintWater = sintWater;
		sintLevelCompleted = 0;
		sintResurrectionsRequired = 0;
		sstrFly = String.Empty;
		pausAudio = gameObject.GetComponent(typeof(AudioSource)) as AudioSource;
		cam = gameObject.GetComponent(typeof(Camera)) as Camera;
		// The blackout cube hangs just in front of the camera; without a collider it takes no part in
		// the flier's collisions or its flares' look-ups. Its source plays the scene music.
		pcubBlackout = GameObject.CreatePrimitive(PrimitiveType.Cube);
		pcubBlackout.name = "Blackout";
		Destroy(pcubBlackout.collider);
		pcubBlackout.transform.position = this.transform.position + this.transform.forward * 0.5f;
		pcubBlackout.transform.rotation = this.transform.rotation;
		pcubBlackout.transform.parent = this.transform;
		pcubBlackout.renderer.material.color = pclrBlackout;
		pcubBlackout.renderer.enabled = false;
		pausBlackout = pcubBlackout.AddComponent(typeof(AudioSource)) as AudioSource;
		pstrWindName = "FlyWind";
		pstrWindClip = "Audio/" + pstrWindName;
		pstrCompass = " 330       340       350        0         10        20        30        40        50        60        70        80        90       100       110       120       130       140       150       160       170       180       190       200       210       220       230       240       250       260       270       280       290       300       310       320       330       340       350        0         10        20        30";
		pfltEndurable = 8;
		pfltLifeThreatening = 12;
		pfltFatal = 16;
		pbooDead = false;
		pfltSpeedTarget = 0;
		pfltSpeedMultiply = 4;
		// Zeroes the roll.
		var deg = 0;
		var vecTilt = this.transform.eulerAngles;
		vecTilt.z = deg;
		this.transform.eulerAngles = vecTilt;
		pintHeading = 0;
		// Integer division, so a 1025-pixel width gives 512.
		pvc2MM.x = Screen.width / 2;
		pvc2MM.y = Screen.height / 2;
		// The HUD shows speed times four, so 32 displays as 128.
		pfltSpeedTarget = 32;
 		pfltSpeed = 32;
		sfltTurnSpeed = 0.1f;
		sfltSpeedChange = 0.1f;
		// Both underwater flags are false at start, so the wind loop plays.
		StartCoroutine(Audio(true, pstrWindClip, 1, true, String.Empty, 1, false));
		if (Application.loadedLevelName == "0") {
			pbooHeadsUp = true;
			}
		}

	/// <summary>
	/// Stops the current clip and plays strLoad1 if underwater state does not matter or matches the
	/// flag. It records clip, loop and volume so Update can later resume them. If strLoad2 is
	/// given, it waits one full length of the first clip and then plays it. The wait is skipped
	/// when the first clip failed to load, and so is a return to wind while pintWater is -1.
	/// </summary>
	public virtual IEnumerator Audio(bool booUnderwaterMatters, string strLoad1, float fltVolume1, bool booLoop1, string strLoad2, float fltVolume2, bool booLoop2) {
		pausAudio.Stop();

		if (booUnderwaterMatters == false || sbooUnderwater == pbooAudioPlayWhenUnderwaterNOTAbove) {

	 		pausAudio.clip = (AudioClip)Resources.Load(strLoad1);
			pausAudio.volume = fltVolume1;
			pausAudio.Play();
			pausAudio.loop = booLoop1;
			pstrClip = strLoad1;
			pbooLoop = booLoop1;
			pfltVolume = fltVolume1;

	  		if (strLoad2 != String.Empty) {
				if (pintWater == -1 && strLoad2 == pstrWindClip) {} else {
					if (pausAudio.clip != null) {
						yield return new WaitForSeconds(pausAudio.clip.length);
						pausAudio.clip = (AudioClip)Resources.Load(strLoad2);
						pausAudio.volume = fltVolume2;
						pausAudio.Play();
						pausAudio.loop = booLoop2;
						pstrClip = strLoad2;
						pbooLoop = booLoop2;
						pfltVolume = fltVolume2;
						}
					}
	  			}
			}
		}

	public virtual void AudioAdjust () {
		// Wind volume follows speed: 32 gives 0.16, and 200 gives full volume.
		if (pausAudio.clip != null && pausAudio.clip.name == pstrWindName) pausAudio.volume = pfltSpeed / 200;
		}

	public virtual void FixedUpdate () {
		float fltSign;
		float fltWheel;

		if (sbooGotcha) FlierDead();

		else {

			// During a hit, gravity is on and all rotation is free.
			if (svecEnemyForce != Vector3.zero) {
				pvecEnemyForce = svecEnemyForce;
				svecEnemyForce = Vector3.zero;
				rigidbody.useGravity = true;
				rigidbody.constraints = 0;
				pfltEnemyForceTime = Time.time;
				pclrBlackout.a = pclrBlackout.a + sfltHurtThisMuch;
				}

			// A zero time means no push is active. After four seconds all motion stops and the
			// normal physics setup returns.
			if (pfltEnemyForceTime != 0)
				if (Time.time - pfltEnemyForceTime < pfltEnemyForceDuration) rigidbody.AddForce(pvecEnemyForce);
				else {
					pfltEnemyForceTime = 0;
					rigidbody.velocity = Vector3.zero;
					rigidbody.angularVelocity = Vector3.zero;
					rigidbody.useGravity = false;
					rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
					}

			// Damps both velocities by 5% per step and zeroes each below magnitude 1. From 10 this
			// takes about 45 steps, then the flag clears itself.
			if (sbooEmergencyRecalibrate) {
				rigidbody.velocity = rigidbody.velocity * 0.95f;
				if (rigidbody.velocity.magnitude < 1) rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = rigidbody.angularVelocity * 0.95f;
				if (rigidbody.angularVelocity.magnitude < 1) rigidbody.angularVelocity = Vector3.zero;
				if (rigidbody.velocity == Vector3.zero && rigidbody.angularVelocity == Vector3.zero) sbooEmergencyRecalibrate = false;
				}

			// A requested scene clip is consumed once. "Stop" halts the music; any other name
			// loads from Audio/SceneMusic and starts after two seconds.
			if (sctGUI.sintUseMusic == 1) {
				if (sctGUI.sstrSceneClipName != String.Empty) {
					switch (sctGUI.sstrSceneClipName) {
						case null:
							sctGUI.sstrSceneClipName = String.Empty;
							break;
						case "Stop":
     						pausBlackout.Stop();
							break;
						default:
							pausBlackout.Stop();
							pausBlackout.clip = (AudioClip)Resources.Load("Audio/SceneMusic/" + sctGUI.sstrSceneClipName);
							pausBlackout.PlayDelayed(2);
							pausBlackout.loop = sctGUI.sbooSceneClipLoop;
							break;
						}
						sctGUI.sstrSceneClipName = String.Empty;
						pausBlackout.volume = 0.2f;
						pausBlackout.priority = 192;
					}
				} else if (pausBlackout.isPlaying) pausBlackout.Stop();

			// Alpha fades by 0.0005 per physics step, so 0.5 clears in 1000 steps.
			if (pclrBlackout.a > 0) {
				if (pclrBlackout.a > 0.9f) {
					FlierDead();
					return;
					}

				pclrBlackout.a = pclrBlackout.a - 0.0005f;
				if (Mathf.Approximately(pclrBlackout.a, 0)) pclrBlackout.a = 0;
				}

			pcubBlackout.renderer.material.color = pclrBlackout;

			if (pclrBlackout.a > 0) {
				if (pcubBlackout.renderer.enabled == false ) pcubBlackout.renderer.enabled = true; 
				} else if (pcubBlackout.renderer.enabled) pcubBlackout.renderer.enabled = false;

			// The first click saves the target speed and sets the target to 0. A second click
			// within half a second toggles the HUD and restores the saved target.
			if (Input.GetKeyDown(KeyCode.Mouse2)) {
				Input.ResetInputAxes();
				if (Time.time - pfltMouseWheelClickTime < 0.5f) {
					pbooHeadsUp = !pbooHeadsUp;
					pfltSpeedTarget = pfltSpeedTargetPrevious;
					if (pbooHeadsUp == false) sstrFly = String.Empty;
					} else {
						pfltSpeedTargetPrevious = pfltSpeedTarget;
						pfltSpeedTarget = 0;
						pfltMouseWheelClickTime = Time.time;
						}
				}

			fltWheel = Input.GetAxisRaw("Mouse ScrollWheel");
			if (fltWheel != 0) {
				fltSign = Mathf.Sign(fltWheel);
				// While braking to a target of 0 but still moving, a wheel turn resumes at the
				// current speed rather than stepping up from zero.
				if (pfltSpeedTarget == 0) {
					if (pfltSpeed == 0) SpeedMatch(fltSign);
					else pfltSpeedTarget = pfltSpeed / sfltUnderwater;
					} else SpeedMatch(fltSign);
				// The far clip plane is only updated when the wheel turns: 1000 within 1000 units
				// of the origin, 10000 beyond.
				if (Vector3.Distance(this.transform.position, Vector3.zero) <= 1000) cam.farClipPlane = 1000; else cam.farClipPlane = 10000;
				}

			// Each physics step moves speed toward the target by 0.1 at sfltUnderwater 1. Going
			// from 32 to 33 takes ten steps.
			if (pfltSpeed > pfltSpeedTarget) pfltSpeed = pfltSpeed - sfltSpeedChange * sfltUnderwater;
			else if (pfltSpeed < pfltSpeedTarget) pfltSpeed = pfltSpeed + sfltSpeedChange / sfltUnderwater;

			// Snaps the speed to the target once the two are approximately equal.
			if (Mathf.Approximately(pfltSpeedTarget, pfltSpeed)) pfltSpeed = pfltSpeedTarget;

			if (pfltSpeed != pfltSpeedPrevious) AudioAdjust();
  			pfltSpeedPrevious = pfltSpeed;

			svecLead = transform.position + transform.forward * (pfltSpeed * Time.deltaTime);
			}
		}

	/// <summary>
	/// Runs only once per life. It clears sbooGotcha and queues "Greed", which the next Update
	/// loads.
	/// </summary>
	public virtual void FlierDead () {
		if (pbooDead == false) {
			pbooDead = true;
 			sbooGotcha = false;
			sstrLevelName = "Greed";
			}
		}

	/// <summary>
	/// Restores the fog, vision, light and ambient settings before leaving. Each "Greed" load adds
	/// a resurrection. With no enemies left, the count and the completion flag are published for
	/// the next level.
	/// </summary>
	public virtual void LevelLoad (string strLevelName) {
		RenderSettings.fog = false;
		sctGUI.sintVisionSetting = 0;
		sctGUI.sfltLightIntensity = sctLight.sfltLightIntensityDefault;
		RenderSettings.ambientLight = pclrAmbientOriginal;
		pausAudio.Stop();
		pausBlackout.Stop();
		if (strLevelName == "Greed") { 
			pintResurrectionsRequired++;
			}
		if (sctFight.sintEnemyCount == 0) {
			sintResurrectionsRequired = pintResurrectionsRequired;
			sintLevelCompleted = 1;
			}
		Application.LoadLevel(strLevelName);
		}

	public virtual void OnCollisionEnter (Collision collision) {
		string strCrashed;
		// Only the first four characters pick the cause; shorter names are taken whole.
		strCrashed = collision.gameObject.name.Substring(0,Mathf.Min(4,collision.gameObject.name.Length));
		if (pbooDead == false) {
			switch (strCrashed) {
 				case "Base":
					sctGUI.sstrFlierHurtBy = "The flyland structure";
     				break;
 				case "Bee0":
					sctGUI.sstrFlierHurtBy = "Bee";
     				break;
 				case "Bloc":
					sctGUI.sstrFlierHurtBy = "Block";
     				break;
 				case "Buil":
					sctGUI.sstrFlierHurtBy = "A building";
     				break;
 				case "Bull":
					sctGUI.sstrFlierHurtBy = "Bullet";
     				break;
 				case "Cann":
					sctGUI.sstrFlierHurtBy = "Cannonball";
     				break;
 				case "car_":
 				case "Van_":
					sctGUI.sstrFlierHurtBy = "Junk";
     				break;
 				case "Cube":
					sctGUI.sstrFlierHurtBy = "Castle";
     				break;
 				case "cubR":
					sctGUI.sstrFlierHurtBy = "The roof";
     				break;
 				case "Crat":
					sctGUI.sstrFlierHurtBy = "Crate";
     				break;
 				case "defa":
					sctGUI.sstrFlierHurtBy = "Galleon";
     				break;
 				case "Foam":
					sctGUI.sstrFlierHurtBy = "Rigid foam column";
     				break;
 				case "hump":
					sctGUI.sstrFlierHurtBy = "Whale";
     				break;
 				case "Magi":
					sctGUI.sstrFlierHurtBy = "A so-called 'magician of Egypt'";
     				break;
 				case "Kron":
					sctGUI.sstrFlierHurtBy = "Kroner";
     				break;
 				case "Shra":
					sctGUI.sstrFlierHurtBy = "Shrapnel";
     				break;
 				case "Skel":
					sctGUI.sstrFlierHurtBy = "Skeleton";
     				break;
 				case "SPin":
					sctGUI.sstrFlierHurtBy = "Skittles pin";
     				break;
 				case "Squa":
					sctGUI.sstrFlierHurtBy = "Chessboard";
     				break;
 				case "STop":
					sctGUI.sstrFlierHurtBy = "Skittles top";
     				break;
 				case "tank":
					sctGUI.sstrFlierHurtBy = "Tank";
     				break;
 				case "Tank":
					sctGUI.sstrFlierHurtBy = "Tank";
     				break;
				case "Wall":
					sctGUI.sstrFlierHurtBy = "Wall";
     				break;
				default:
					sctGUI.sstrFlierHurtBy = collision.gameObject.name;
     				break;
				}

			// Flares and "plnW" objects cause no damage, though the cause text is already set.
			if (strCrashed == "Flar") return;
			if (strCrashed == "plnW") return;

			switch (strCrashed) {
 				case "Fire":
					pclrBlackout.a = pclrBlackout.a + 0.16f;
     				break;
 				case "Torp":
					pclrBlackout.a = pclrBlackout.a + 0.6f;
     				break;
 				case "Crat":
					pclrBlackout.a = pclrBlackout.a + 0.6f;
     				break;
 				case "Bull":
					// Setting 1.6 passes the 0.9 limit, so the next FixedUpdate kills the flier.
					// Any name not listed falls to SpeedTest and is harmful only at speed.
					pclrBlackout.a = 1.6f;
     				break;
				default:
					SpeedTest(1);
     				break;
				}
			}
		}

	public virtual void SpeedMatch (float fltSign) {
		// Steps are 0.25 up to a target of 4 and 1 above it, divided by sfltUnderwater. A target
		// of 4 becomes 4.25, and 5 becomes 6.
		if (pfltSpeedTarget <= 4) { 
			pfltSpeedTarget = pfltSpeedTarget + 0.25f * fltSign / sfltUnderwater;
			} else {
				pfltSpeedTarget = pfltSpeedTarget + fltSign / sfltUnderwater;
				}
		}
	/// <summary>
	/// With fltAdjust 1: speed 10 adds 0.25, 14 adds 0.5 and plays a smack then wind, and 20 sets
	/// alpha 1, which is fatal. Exactly 8 does no harm. Water uses 3, so entering at speed 32 adds
	/// 0.25.
	/// </summary>
	public virtual void SpeedTest (float fltAdjust) {
		if (pfltSpeed > pfltEndurable * fltAdjust) {
			if (pfltSpeed >= pfltLifeThreatening * fltAdjust) {
				if (pfltSpeed >= pfltFatal * fltAdjust) pclrBlackout.a = 1;
				else {
					pclrBlackout.a = pclrBlackout.a + 0.5f;
					StartCoroutine(Audio(false, "Audio/smack", 1, false, pstrWindClip, 1, false));
					}
				} else pclrBlackout.a = pclrBlackout.a + 0.25f;
			}
		}
	public virtual void TurnTowardTarget (Vector3 vecTarget) {
		var vecDirection = vecTarget - this.transform.position;
		var vecRotation = Quaternion.LookRotation(vecDirection);
		// Covers a fraction deltaTime×3 of the remaining turn each frame.
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, vecRotation, Time.deltaTime * pfltRotateSpeed);
		}
	public virtual void Update () {
		Quaternion qrtLook;
		float fltYHeading;
		Vector2 vecMouse;
		vecMouse = (Vector2)Input.mousePosition - pvc2MM;

		if (Input.GetKey("escape")) Application.Quit();

		// A queued level loads before any steering, and the name is cleared so it loads once.
		if (sstrLevelName != String.Empty) {
			LevelLoad(sstrLevelName);
			sstrLevelName = String.Empty;
			}

		else { 

			if (sbooCannotLeave) {
				sbooCannotLeave = false;
				// Plays the clip, then resumes the clip, volume and loop that Audio last recorded.
				StartCoroutine(Audio(false, "Audio/CannotFindYou", 1, false, pstrClip, pfltVolume, pbooLoop));
				}
			if (sbooCommitSuicide) {
				// The range returns 0 to 5, so each frame has a one-in-six chance to pull the nose
				// toward the origin and skip steering.
				var random = UnityEngine.Random.Range(0, 6);
				if (random == 0) {
					sbooFlierCannotSteer = true;
					TurnTowardTarget(Vector3.zero);
					}
				}

			if (sbooFlierCannotSteer) sbooFlierCannotSteer = false;
			else {

				// A mouse 200 pixels right of centre, at turn speed 0.1 and a 0.016-second frame,
				// yaws 0.32 degrees.
				this.transform.Rotate(-Vector3.right * vecMouse.y * sfltTurnSpeed * Time.deltaTime);
				this.transform.Rotate(Vector3.up * vecMouse.x * sfltTurnSpeed * Time.deltaTime);

				var deg = 0;
				var vecTilt = this.transform.eulerAngles;
				vecTilt.z = deg;
				this.transform.eulerAngles = vecTilt;

				// Euler x runs 0 to 360. Nose-down beyond 85 is held at 85, and nose-up beyond 85
				// (x between 180 and 275) is held at 275.
				if (this.transform.eulerAngles.x > 180) {
					if (this.transform.eulerAngles.x < 275) {
						var deg275 = 275;
						var vec275 = this.transform.eulerAngles;
						vec275.x = deg275;
						this.transform.eulerAngles = vec275;
						}
					} else if (this.transform.eulerAngles.x > 85) {
						var deg85 = 85;
						var vec85 = this.transform.eulerAngles;
						vec85.x = deg85;
						this.transform.eulerAngles = vec85;
						}
				}

			qrtLook = this.transform.rotation;
	        fltYHeading = this.transform.eulerAngles.y;
	       	// Briefly faces the origin to read its bearing relative to the nose, then restores the
	       	// rotation. A yaw of 30 with the origin at 90 gives 60; the added 360 keeps the
	       	// remainder non-negative.
	       	this.transform.LookAt(Vector3.zero);
	        pintHeading = (int)((this.transform.eulerAngles.y - fltYHeading + 360) % 360);
            this.transform.rotation = qrtLook;

			this.transform.Translate(0, 0, pfltSpeed * Time.deltaTime);

			svecXYZ = this.transform.position;
			sfltSpeed = pfltSpeed;

			if (pbooHeadsUp) {
    			sstrFly = "Speed " + ((int)(pfltSpeed * 4));
			  	sstrFly = sstrFly + " Distance " + ((int)(Mathf.Round(Vector3.Distance(Vector3.zero, this.transform.position))));
				sstrFly = sstrFly + " Position " + this.transform.position;
 				sstrHeading = pstrCompass.Substring(pintHeading,64);
				}

			// Detects water changes signalled through sintWater.
			if (pintWater != sintWater) Water();
			}
		}

	public virtual void Water () {
		// Assigned before the splash coroutine starts, so Audio sees -1 and does not resume wind
		// under water. Entering water counts as an impact at a third of the damage.
		pintWater = sintWater;
		switch (pintWater) {
			case -1:
				sctGUI.sstrFlierHurtBy = "Water";
				SpeedTest(3);
				StartCoroutine(Audio(false, "Audio/splash2", 0.1f, false, pstrWindClip, 1, false));
     			break;
 			case 1:
				StartCoroutine(Audio(false, "Audio/splash3", 1, false, pstrWindClip, 1, false));
				break;
			}
		}
	}

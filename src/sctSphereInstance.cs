/*
 * Drives one enemy sphere from flight through burning to a wreck handled by physics, using
 * pintDying as a stage counter compared against the pintDead fields. While flying, it steers a
 * CharacterController toward random ground targets or a shared flier sighting, and in each physics
 * step it may spot the flier and shoot. Flared counts burns and Damage runs their timers; the
 * third burn leads through stopping, lasting flames, leaving the enemy count and exploding. After
 * that, the Rigidbody takes over until the sphere comes to rest and the component removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class sctSphereInstance : MonoBehaviour
{
	public GameObject pgobFireball;
	
	public GameObject pgobSmokeTrail;
	
	public GameObject pgobSmallFlames;
	
	public GameObject pgobSmallExplosion;
	
	private AudioSource pausAudio;
	
	private string pstrClip;
	
	private bool pbooLoop;
	
	private float pfltVolume;
	
	private bool pbooFlierUnderwater;
	
	private bool pbooAudioPlayWhenUnderwaterNOTAbove;
	
	private CharacterController controller;
	
	private GameObject pgobIRSee;
	
	private int pintTimesBurned;
	
	private bool pbooBurning1;
	
	private bool pbooBurning2;
	
	private bool pbooBurning3;
	
	private float pfltBurnTime1;
	
	private float pfltBurnTime2;
	
	private float pfltBurnTime3;
	
	private GameObject ppcl1;
	
	private GameObject ppcl2;
	
	private GameObject ppcl3;
	
	private bool pbooBurnt;
	
	/// <summary>
	/// Stage counter: 0 while flying, then 1 to 8 as named by the fields below; every change adds
	/// one, so no stage is skipped.
	/// </summary>
	private int pintDying;
	
	private int pintDeadStop;
	
	private int pintDeadFierceBurn;
	
	private int pintDeadBurnForever;
	
	private int pintDeadDoneFighting;
	
	private int pintDeadExplode;
	
	private int pintDeadExploding;
	
	private int pintDeadComingToRest;
	
	private int pintDeadStill;
	
	private float pfltShotTime;
	
	private float pfltShoot;
	
	private float pfltShooting;
	
	private Vector3 pvecTargetShot;
	
	private Vector3 pvecStart;
	
	private Vector3 pvecTarget;
	
	private Vector3 pvecZero;
	
	private Vector3 pvecPosition;
	
	private Material pmatOriginal;
	
	private Texture2D ptexOriginal;
	
	private bool pbooNull;
	
	private float gravity;
	
	private int pintExplosionFrame;
	
	private Vector3 pvecExplosionDirection;
	
	private Vector3 pvecRandomForce;
	
	private float pfltRotateSpeed;
	
	private float pfltSpeed;
	
	private float pfltSpeedTarget;
	
	private float pfltTargetTime;
	
	private float pfltTargetSeekTimeLimit;
	
	public sctSphereInstance()
	{
		pintDeadStop = 1;
		pintDeadFierceBurn = 2;
		pintDeadBurnForever = 3;
		pintDeadDoneFighting = 4;
		pintDeadExplode = 5;
		pintDeadExploding = 6;
		pintDeadComingToRest = 7;
		pintDeadStill = 8;
		pvecPosition = new Vector3(-1f, -1f, -1f);
		gravity = 4f;
	}
	
	public virtual void Start()
	{
		pmatOriginal = renderer.material;
		ptexOriginal = (Texture2D)renderer.material.mainTexture;
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		controller.enabled = true;
		rigidbody.isKinematic = true;
		rigidbody.useGravity = false;
		pvecZero = Vector3.zero;
		// Ground height at the origin; Update applies gravity only within 256 units of this point.
		pvecZero.y = AltitudeFind(pvecZero);
		pfltSpeedTarget = 40f;
		pfltSpeed = 40f;
		pfltTargetSeekTimeLimit = 15f;
		pfltRotateSpeed = (float)Math.PI / 2f;
		float fltX = UnityEngine.Random.Range(-25f, 25f);
		transform.position = new Vector3(fltX * 10f, 300f, -1000f);
		pvecStart = transform.position;
		pvecTarget = new Vector3(transform.position.x, 0f, 0f);
		pvecTarget.y = AltitudeFind(pvecTarget);
		// Set to 60 rather than the current time, so the 15-second seek limit first forces a new
		// target after Time.time passes 75, unless the sphere arrives or adopts a sighting first.
		pfltTargetTime = 60f;
		pausAudio = (AudioSource)GetComponent(typeof(AudioSource));
	}
	
	public virtual float AltitudeFind(Vector3 vec3)
	{
		RaycastHit hit;
		float fltAltitude = 0;
		vec3.y = 1000f;
		// The ray falls from height 1000 for up to 1000 units, so the result is the height of the
		// hit point: a hit 980 units down gives 20, and no hit gives 0.
		if (Physics.Raycast(vec3, -Vector3.up, out hit, 1000f)) fltAltitude = 1000f - hit.distance;
		return fltAltitude;
	}
	
	public virtual bool ArrivalXYZ(Vector3 vecTarget)
	{
		bool booArrived = false;
		float fltDistance = Vector3.Distance(vecTarget, transform.position);
		if (fltDistance < 10f) booArrived = true;
		return booArrived;
	}
	
	/// <summary>
	/// Hands the sphere to physics: the controller is switched off, the Rigidbody falls under
	/// gravity and the explosion plays. A random push is stored for FixedUpdate, with x and z from
	/// -100 to 99 and y from 100 to 799, since integer Range excludes the maximum. The stage moves
	/// from Explode to Exploding.
	/// </summary>
	public virtual void BlowUp()
	{
		if (pgobIRSee != null) Destroy(pgobIRSee);
		if (!renderer.enabled) renderer.enabled = true;
		if (controller.enabled) controller.enabled = false;
		if (!collider.enabled) collider.enabled = true;
		if (rigidbody.isKinematic)
		{
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
		}
		pausAudio.Play();
		pvecRandomForce = new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(100, 800), UnityEngine.Random.Range(-100, 100));
		pintDying += 1;
		pintExplosionFrame = 1;
	}
	
	/// <summary>
	/// Runs each frame before Exploding. At Explode it blows the sphere up, and at BurnForever it
	/// lights lasting small flames, reusing the second burn's emitter if present. Earlier, it
	/// counts down the active burns and stops their emitters when time runs out, and the end of the
	/// third burn advances the stage.
	/// </summary>
	public virtual void Damage()
	{
		if (pintDying == pintDeadExplode)
		{
			BlowUp();
		}
		else
		{
			if (pintDying > pintDeadBurnForever) return;
			if (pintDying == pintDeadBurnForever)
			{
				if (pgobSmallFlames != null)
				{
					if (ppcl2 == null)
					{
						ppcl2 = (GameObject)Instantiate(pgobSmallFlames);
						ppcl2.transform.position = transform.position;
						ppcl2.transform.parent = transform;
						ppcl2.transform.localPosition = Vector3.zero;
					}
					ppcl2.particleEmitter.emit = true;
				}
				pintDying += 1;
			}
			else
			{
				if (pbooBurning1)
				{
					pfltBurnTime1 -= Time.deltaTime;
					if (pfltBurnTime1 <= 0)
					{
						if (ppcl1 != null) ppcl1.particleEmitter.emit = false;
						pbooBurning1 = false;
					}
				}
				if (pbooBurning2)
				{
					pfltBurnTime2 -= Time.deltaTime;
					if (pfltBurnTime2 <= 0)
					{
						if (ppcl2 != null) ppcl2.particleEmitter.emit = false;
						pbooBurning2 = false;
					}
				}
				if (pbooBurning3)
				{
					pfltBurnTime3 -= Time.deltaTime;
					// The texture swaps once, after the third burn has run 10 of its 20 seconds; under IR
					// there is no material, and the IR restore puts the burnt texture back.
					if (pfltBurnTime3 < 10f && !pbooBurnt)
					{
						pbooBurnt = true;
						ptexOriginal = (Texture2D)Resources.Load("Texture/texK");
						if (renderer.material != null) renderer.material.mainTexture = ptexOriginal;
					}
					if (pfltBurnTime3 <= 0)
					{
						if (ppcl3 != null) ppcl3.particleEmitter.emit = false;
						pbooBurning3 = false;
						pintDying += 1;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Skips the staged death: the sphere is renamed, dropped with zero velocity, taken out of the
	/// enemy count (never below zero), and left without this component.
	/// </summary>
	public virtual void DeadSuddenly()
	{
		name = "Dead sphere";
		if (pgobIRSee != null) Destroy(pgobIRSee);
		if (!renderer.enabled) renderer.enabled = true;
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;
		rigidbody.velocity = Vector3.zero;
		if (sctFight.sintEnemyCount > 0)
		{
			sctFight.sintEnemyCount -= 1;
		}
		Destroy(this);
	}
	
	public virtual void Fight()
	{
		Quaternion qrtLook = transform.rotation;
		Vector3 vecFlier = sctFly.svecXYZ;
		int intChance;
		float fltDistance;
		// DoneFighting is handled here, so the enemy count drops exactly once before the stage
		// moves to Explode, which Damage then acts on in Update.
		if (pintDying > pintDeadDoneFighting)
		{
			return;
		}
		else if (pintDying == pintDeadDoneFighting)
		{
			if (sctFight.sintEnemyCount > 0)
			{
				sctFight.sintEnemyCount -= 1;
			}
			pintDying += 1;
		}
		else
		{
			// On each physics step while a sighting is posted, the sphere retargets onto it, adds
			// an acknowledgement and restarts its seek timer.
			if (sctFight.svecFlierSpotted != Vector3.zero)
			{
				pvecTarget = sctFight.svecFlierSpotted;
				sctFight.sintFlierSpottedRoger += 1;
				pfltTargetTime = Time.time;
			}
			fltDistance = Vector3.Distance(vecFlier, transform.position);
			if (fltDistance >= 64f)
			{
				return;
			}
			// Range(0, 100) yields 0 to 99, so within 64 units the sphere tries a shot on about
			// one physics step in 100.
			intChance = UnityEngine.Random.Range(0, 100);
			if (intChance == 0)
			{
				transform.LookAt(vecFlier);
				RaycastHit hit;
				if (Physics.Raycast(transform.position, transform.forward, out hit))
				{
					// It fires only when the first collider on the line of sight belongs to an
					// object named Flier, and that position is then posted for the other spheres.
					if (hit.collider.gameObject.name == "Flier")
					{
						sctFight.svecFlierSpotted = vecFlier;
						GameObject gobFireball = (GameObject)Instantiate(pgobFireball);
						gobFireball.name = "Fireball";
						gobFireball.transform.position = transform.position + transform.forward;
						gobFireball.transform.rotation = transform.rotation;
						gobFireball.AddComponent("sctFireball");
						pfltShoot = Time.time;
					}
				}
				// The aiming turn is undone, so shooting does not change the flight heading.
				transform.rotation = qrtLook;
			}
		}
	}
	
	public virtual void FixedUpdate()
	{
		if (pintDying == pintDeadExploding)
		{
			if (pintExplosionFrame > 0)
			{
				// The stored push is applied on explosion frames 1 to 8, one per physics step; on
				// frame 9, drag 2 is set and the stage moves to ComingToRest.
				if (pintExplosionFrame < 9)
				{
					rigidbody.AddForce(pvecRandomForce);
				}
				else if (pintExplosionFrame == 9)
				{
					rigidbody.drag = 2f;
					pintExplosionFrame = 0;
					pintDying += 1;
					return;
				}
				pintExplosionFrame += 1;
			}
		}
		else if (pintDying < pintDeadExplode)
		{
			Fight();
		}
	}
	
	/// <summary>
	/// Each call is one more burn: first a 10-second smoke trail, then 10 seconds of small flames,
	/// then a 20-second small explosion that also moves the stage from flying to Stop and removes
	/// the IR-see object. Later calls only raise the count. The effects are parented to the sphere
	/// so they follow it.
	/// </summary>
	public virtual void Flared()
	{
		pintTimesBurned += 1;
		if (pintTimesBurned == 1)
		{
			pbooBurning1 = true;
			pfltBurnTime1 = 10f;
			if (pgobSmokeTrail != null)
			{
				ppcl1 = (GameObject)Instantiate(pgobSmokeTrail);
				ppcl1.transform.position = transform.position;
				ppcl1.transform.parent = transform;
				ppcl1.transform.localPosition = Vector3.zero;
				ppcl1.particleEmitter.emit = true;
			}
		}
		else if (pintTimesBurned == 2)
		{
			pbooBurning2 = true;
			pfltBurnTime2 = 10f;
			if (pgobSmallFlames != null)
			{
				ppcl2 = (GameObject)Instantiate(pgobSmallFlames);
				ppcl2.transform.position = transform.position;
				ppcl2.transform.parent = transform;
				ppcl2.transform.localPosition = Vector3.zero;
				ppcl2.particleEmitter.emit = true;
			}
		}
		else if (pintTimesBurned == 3)
		{
			pbooBurning3 = true;
			pfltBurnTime3 = 20f;
			if (pgobSmallExplosion != null)
			{
				ppcl3 = (GameObject)Instantiate(pgobSmallExplosion);
				ppcl3.transform.position = transform.position;
				ppcl3.transform.parent = transform;
				ppcl3.transform.localPosition = Vector3.zero;
				ppcl3.particleEmitter.emit = true;
			}
			pintDying += 1;
			if (pgobIRSee != null) Destroy(pgobIRSee);
			if (!renderer.enabled) renderer.enabled = true;
		}
	}
	
	public virtual Vector3 TargetNew()
	{
		Vector3 vecTarget = new Vector3(UnityEngine.Random.Range(-200f, 200f), 0f, UnityEngine.Random.Range(-200f, 200f));
		vecTarget.y = AltitudeFind(vecTarget);
		// The target speed makes the trip take 20 seconds, so a target 400 units away gives 20
		// units per second; TurnAndMove changes the actual speed by only one unit per second per
		// second.
		pfltSpeedTarget = Vector3.Distance(transform.position, vecTarget) / 20f;
		pfltTargetTime = Time.time;
		return vecTarget;
	}
	
	public virtual Vector3 TurnAndMove(Vector3 vecTarget, bool booGravity)
	{
		Vector3 vecTargetNext = vecTarget;
		Quaternion qrtTarget = Quaternion.LookRotation(vecTarget - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, qrtTarget, Time.deltaTime * pfltRotateSpeed);
		Vector3 vecMove = transform.TransformDirection(Vector3.forward);
		// The forward vector has length 1, so gravity 4 tilts it down by 4 × frame time, e.g.
		// about 0.067 at 60 frames per second.
		if (booGravity) vecMove.y = vecMove.y - gravity * Time.deltaTime;
		if (pfltSpeed > pfltSpeedTarget)
		{
			pfltSpeed -= Time.deltaTime;
		}
		else if (pfltSpeed < pfltSpeedTarget)
		{
			pfltSpeed += Time.deltaTime;
		}
		if (Mathf.Approximately(pfltSpeedTarget, pfltSpeed)) pfltSpeed = pfltSpeedTarget;
		controller.Move(vecMove * pfltSpeed * Time.deltaTime);
		// Within 10 units of the target a new random target is chosen, until the sphere stops.
		if (ArrivalXYZ(vecTarget) && pintDying < pintDeadStop)
		{
			vecTargetNext = TargetNew();
		}
		return vecTargetNext;
	}
	
	public virtual void Update()
	{
		if (pintDying == pintDeadStill)
		{
			// Only the component is removed; the wreck stays in the scene as a plain physics
			// object.
			Destroy(this);
		}
		else if (pintDying == pintDeadComingToRest)
		{
			if (Vector3.Distance(pvecPosition, transform.position) < 0.25f)
			{
				pintDying += 1;
			}
			pvecPosition = transform.position;
		}
		else
		{
			if (pintDying < pintDeadExploding)
			{
				Damage();
			}
			// From BurnForever on, Update no longer moves the sphere, and its kinematic Rigidbody
			// holds it in place until BlowUp.
			if (pintDying > pintDeadFierceBurn)
			{
				return;
			}
			else if (pintDying == pintDeadStop)
			{
				// At Stop, the sphere keeps steering toward its last target but slows toward zero
				// at one unit per second per second, and the stage moves straight on to
				// FierceBurn.
				pfltSpeedTarget = 0;
				pintDying += 1;
			}
			if (pintDying < pintDeadStop)
			{
				if (Time.time - pfltTargetTime > pfltTargetSeekTimeLimit)
				{
					pvecTarget = TargetNew();
				}
			}
			bool booGravity = true;
			// Spheres start over 1000 units from pvecZero, so they fly level until they close
			// within 256 units.
			if (Vector3.Distance(transform.position, pvecZero) > 256f)
			{
				booGravity = false;
			}
			if (controller.enabled)
			{
				pvecTarget = TurnAndMove(pvecTarget, booGravity);
			}
			// While IR vision is on, the material is removed and pbooNull records this, so the
			// cached material is put back once, when IR turns off.
			if (sctGUI.sbooIRSee)
			{
				if (renderer.material != null)
				{
					renderer.material = null;
					pbooNull = true;
				}
			}
			else if (pbooNull)
			{
				pbooNull = false;
				renderer.material = pmatOriginal;
				renderer.material.mainTexture = ptexOriginal;
			}
		}
	}
}

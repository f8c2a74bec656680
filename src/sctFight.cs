/*
 * Launches flares from the object carrying this component on mouse input and holds combat state
 * shared through static fields. Update turns a held left button into a thrown flare and a held
 * right button into a dropped one, each at most once per second. Flaring spawns the unburning
 * flare prefab, copies this component's flare settings onto its sctFlare and sends it along its
 * aim. sctSphere adds to sintEnemyCount, and sctSphereInstance posts and acknowledges flier
 * sightings through svecFlierSpotted and sintFlierSpottedRoger.
 */
using System;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;
using UnityEngine;

[Serializable]
public class sctFight : MonoBehaviour
{
	[NonSerialized]
	public static float sfltFlareTime;
	
	[NonSerialized]
	public static int sintBitPattern;
	
	[NonSerialized]
	public static Vector3 svecA;
	
	[NonSerialized]
	public static Vector3 svecB;
	
	[NonSerialized]
	public static int sintEnemyCount;
	
	[NonSerialized]
	public static int sintNuisanceCount;
	
	[NonSerialized]
	public static Vector3 svecFlierSpotted;
	
	[NonSerialized]
	public static int sintFlierSpottedRoger;
	
	[NonSerialized]
	public static float sfltFlareReleased;
	
	public GameObject pgobFlareUnburning;
	
	public GameObject pgobFlareBurning;
	
	public float pfltAttract;
	
	public string pstrFlared0;
	
	public string pstrFlared1;
	
	public string pstrFlared2;
	
	public string pstrFlared3;
	
	public string pstrFlared4;
	
	public string pstrFlared5;
	
	private Camera cam;
	
	private float pfltThrowTime;
	
	private float pfltDropTime;
	
	public sctFight()
	{
		pfltAttract = 3f;
		pstrFlared0 = string.Empty;
		pstrFlared1 = string.Empty;
		pstrFlared2 = string.Empty;
		pstrFlared3 = string.Empty;
		pstrFlared4 = string.Empty;
		pstrFlared5 = string.Empty;
	}
	
	[NonSerialized]
	public static Array saryFlareXYZ = new Array();
	
	[NonSerialized]
	public static Array saryFlareName = new Array();
	
	[NonSerialized]
	public static Array saryFlareStuck = new Array();
	
	public virtual void Awake()
	{
		cam = (Camera)GetComponent(typeof(Camera));
		// Zeroed here so that sctSphere.Start adds its spheres to a known base and each sphere
		// leaving the fight subtracts one.
		sintEnemyCount = 0;
		sintNuisanceCount = 0;
	}
	
	public virtual void Flaring(float fltAddedThrownVelocity)
	{
		Vector3 vecStart = transform.position;
		Vector3 vecAim;
		// A drop moves at sctFly.sfltSpeed alone; a throw adds 30 divided by
		// sctFly.sfltUnderwater, so with that divisor at 2 a throw leaves 15 units per second
		// faster than a drop.
		float fltVelocity = sctFly.sfltSpeed + fltAddedThrownVelocity / sctFly.sfltUnderwater;
		if (fltAddedThrownVelocity == 0)
		{
			vecStart -= transform.up * 2f;
			vecAim = transform.position - transform.up * 2f + transform.forward;
		}
		else
		{
			vecStart += transform.right + transform.forward;
			// Throws start one unit right and one forward, and aim at the point 20 units along the
			// ray under the mouse cursor, moved one unit right to match the start's sideways
			// offset.
			vecAim = cam.ScreenPointToRay(Input.mousePosition).GetPoint(20f);
			vecAim += transform.right;
		}
		GameObject gobFlare = (GameObject)Instantiate(pgobFlareUnburning, vecStart, transform.rotation);
		if (gobFlare.GetComponent("sctFlare") == null) gobFlare.AddComponent("sctFlare");
		gobFlare.name = "Flare";
		sctFlare sctFlareNew = (sctFlare)gobFlare.GetComponent("sctFlare");
		sctFlareNew.pgobFlareBurning = pgobFlareBurning;
		sctFlareNew.pfltAttract = pfltAttract;
		sctFlareNew.pstrFlared0 = pstrFlared0;
		sctFlareNew.pstrFlared1 = pstrFlared1;
		sctFlareNew.pstrFlared2 = pstrFlared2;
		sctFlareNew.pstrFlared3 = pstrFlared3;
		sctFlareNew.pstrFlared4 = pstrFlared4;
		sctFlareNew.pstrFlared5 = pstrFlared5;
		gobFlare.transform.LookAt(vecAim);
		gobFlare.rigidbody.velocity = gobFlare.transform.forward * fltVelocity;
		sfltFlareReleased = 0.5f;
	}
	
	public virtual void Update()
	{
		int intThrow = 0;
		int intDrop = 0;
		if (Input.GetKey(KeyCode.Mouse0)) intThrow = 1;
		if (Input.GetKey(KeyCode.Mouse1))
		{
			float fltSinceDrop = Time.time - pfltDropTime;
			// The window is measured from the last drop: a right press 0.2 to 0.5 s after one
			// cycles the vision setting 0, 1, 2, 0 instead of dropping, and a drop could not
			// happen then anyway because drops need over a second between them.
			if (fltSinceDrop > 0.2f && fltSinceDrop < 0.5f)
			{
				Input.ResetInputAxes();
				sctGUI.sintVisionSetting += 1;
				if (sctGUI.sintVisionSetting > 2) sctGUI.sintVisionSetting = 0;
			}
			else
			{
				intDrop = 1;
			}
		}
		if (sfltFlareReleased > 0) sfltFlareReleased -= Time.deltaTime;
		if (Time.time - pfltThrowTime > 1f && intThrow == 1)
		{
			Flaring(30f);
			pfltThrowTime = Time.time;
		}
		if (Time.time - pfltDropTime > 1f && intDrop == 1)
		{
			Flaring(0);
			pfltDropTime = Time.time;
		}
		// Each sphere that adopts a sighting adds one acknowledgement; once these reach the enemy
		// count, the sighting is cleared and the count is reset.
		if (sintFlierSpottedRoger >= sintEnemyCount)
		{
			svecFlierSpotted = Vector3.zero;
			sintFlierSpottedRoger = 0;
		}
	}
}

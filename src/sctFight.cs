using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;
using UnityEngine;

/// <summary>
/// Reads mouse input to drop or throw flares, cycles the vision setting, and holds state shared by
/// the enemies.
/// </summary>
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
	
	private float pfltTime1;
	
	private float pfltTime2;
	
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
		cam = (Camera)((Component)this).GetComponent(typeof(Camera));
		sintEnemyCount = 0;
		sintNuisanceCount = 0;
	}
	
	public virtual void Flaring(float fltAddedThrownVelocity)
	{
		Vector3 a = ((Component)this).transform.position;
		Vector3 x = default(Vector3);
		// Only the throw speed is divided by sctFly.sfltUnderwater; the flier speed is added
		// unchanged.
		float y = sctFly.sfltSpeed + fltAddedThrownVelocity / sctFly.sfltUnderwater;
		// Zero means a drop below the aircraft; any other value throws the flare toward the mouse
		// point 20 units out.
		if (fltAddedThrownVelocity == 0)
		{
			a -= ((Component)this).transform.up * 2f;
			x = ((Component)this).transform.position - ((Component)this).transform.up * 2f + ((Component)this).transform.forward;
		}
		else
		{
			a += ((Component)this).transform.right + ((Component)this).transform.forward;
			x = cam.ScreenPointToRay(Input.mousePosition).GetPoint(20f);
			x += ((Component)this).transform.right;
		}
		GameObject ao = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)pgobFlareUnburning, a, ((Component)this).transform.rotation);
		if (((Component)ao.GetComponent("sctFlare")) == null) ao.AddComponent("sctFlare");
		((UnityEngine.Object)ao).name = "Flare";
		sctFlare ap = null;
		ap = (sctFlare)ao.GetComponent("sctFlare");
		ap.pgobFlareBurning = pgobFlareBurning;
		ap.pfltAttract = pfltAttract;
		ap.pstrFlared0 = pstrFlared0;
		ap.pstrFlared1 = pstrFlared1;
		ap.pstrFlared2 = pstrFlared2;
		ap.pstrFlared3 = pstrFlared3;
		ap.pstrFlared4 = pstrFlared4;
		ap.pstrFlared5 = pstrFlared5;
		ao.transform.LookAt(x);
		ao.rigidbody.velocity = ao.transform.forward * y;
		// Half-second window, counted down in Update.
		sfltFlareReleased = 0.5f;
	}
	
	public virtual void Update()
	{
		bool aq = true;
		int y = default(int);
		int z = default(int);
		if (Input.GetKey(KeyCode.Mouse0) == aq) y = 1;
		// A right click 0.2 to 0.5 seconds after the last drop cycles the vision setting 0..2
		// instead of dropping another flare.
		if (Input.GetKey(KeyCode.Mouse1) == aq)
		{
			float ap = Time.time - pfltTime2;
			if (!(ap <= 0.2f) && !(ap >= 0.5f))
			{
				Input.ResetInputAxes();
				sctGUI.sintVisionSetting += 1;
				if (sctGUI.sintVisionSetting > 2) sctGUI.sintVisionSetting = 0;
			}
			else
			{
				z = 1;
			}
		}
		if (!(sfltFlareReleased <= 0)) sfltFlareReleased -= Time.deltaTime;
		// Each button releases at most one flare per second.
		if (!(Time.time - pfltTime1 <= 1f) && y == 1)
		{
			Flaring(30f);
			pfltTime1 = Time.time;
		}
		if (!(Time.time - pfltTime2 <= 1f) && z == 1)
		{
			Flaring(0);
			pfltTime2 = Time.time;
		}
		// Clears the shared sighting once acks reach the enemy count; with no enemies left it
		// clears every frame.
		if (sintFlierSpottedRoger >= sintEnemyCount)
		{
			svecFlierSpotted = Vector3.zero;
			sintFlierSpottedRoger = 0;
		}
	}
}

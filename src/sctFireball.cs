using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class sctFireball : MonoBehaviour
{
	public float pfltFireballSpeedAdd;
	
	private float pfltFireballSpeed;
	
	private float pfltRotateSpeed;
	
	private float pfltFlightTime;
	
	public sctFireball()
	{
		pfltFireballSpeed = 6.6f;
		pfltRotateSpeed = 20f;
		pfltFlightTime = 10f;
	}
	
	public virtual void OnCollisionEnter()
	{
		UnityEngine.Object.Destroy((UnityEngine.Object)((Component)this).gameObject);
	}
	
	/// <summary>
	/// Homes on the flier for pfltFlightTime seconds, speeding up by 1 unit/s each second, then
	/// drops out as a physics body and is destroyed 5 seconds later.
	/// </summary>
	public virtual void Update()
	{
		bool aq = true;
		Vector3 x = sctFly.svecXYZ;
		pfltFlightTime -= Time.deltaTime;
		if (!(pfltFlightTime >= 0))
		{
			// Runs once: after isKinematic is cleared this branch is skipped, so the velocity is
			// set a single time.
			if (((Component)this).rigidbody.isKinematic == aq)
			{
				((Component)this).rigidbody.isKinematic = false;
				((Component)this).rigidbody.velocity = ((Component)this).transform.forward * (pfltFireballSpeed + pfltFireballSpeedAdd);
			}
			// Destroyed when the timer passes -5, i.e. 15 seconds after spawning with the default
			// flight time.
			if (!(pfltFlightTime >= -5f))
			{
				UnityEngine.Object.Destroy((UnityEngine.Object)((Component)this).gameObject);
			}
		}
		else
		{
			pfltFireballSpeed += Time.deltaTime;
			((Component)this).transform.LookAt(x);
			((Component)this).transform.position = Vector3.MoveTowards(((Component)this).transform.position, x, (pfltFireballSpeed + pfltFireballSpeedAdd) * Time.deltaTime);
		}
	}
}

/*
 * Homes a fireball on sctFly.svecXYZ for 10 seconds, its speed growing by one unit per second on
 * top of pfltFireballSpeedAdd. It then hands a kinematic rigidbody to physics at that speed along
 * its heading, and it is destroyed 5 seconds later or on any collision.
 */
using System;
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
		Destroy(gameObject);
	}
	
	public virtual void Update()
	{
		Vector3 vecFlier = sctFly.svecXYZ;
		pfltFlightTime -= Time.deltaTime;
		if (pfltFlightTime < 0)
		{
			if (rigidbody.isKinematic)
			{
				rigidbody.isKinematic = false;
				rigidbody.velocity = transform.forward * (pfltFireballSpeed + pfltFireballSpeedAdd);
			}
			if (pfltFlightTime < -5f)
			{
				Destroy(gameObject);
			}
		}
		else
		{
			pfltFireballSpeed += Time.deltaTime;
			transform.LookAt(vecFlier);
			transform.position = Vector3.MoveTowards(transform.position, vecFlier, (pfltFireballSpeed + pfltFireballSpeedAdd) * Time.deltaTime);
		}
	}
}

/*
 * Destroys its GameObject once pfltEmitTime, counted down by frame time from 3 seconds, falls
 * below zero.
 */
using System;
using UnityEngine;

[Serializable]
public class sctEmitDestroy : MonoBehaviour
{
	public float pfltEmitTime;
	
	public sctEmitDestroy()
	{
		pfltEmitTime = 3f;
	}
	
	public virtual void Update()
	{
		pfltEmitTime -= Time.deltaTime;
		if (pfltEmitTime < 0)
		{
			Destroy(gameObject);
		}
	}
}

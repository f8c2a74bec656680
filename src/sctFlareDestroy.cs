/*
 * Counts pfltEmitTime down by each frame's duration and destroys the object once it falls below
 * zero, about five seconds by default.
 */
using UnityEngine;
using System;

[Serializable]
public class sctFlareDestroy : MonoBehaviour {
	public float pfltEmitTime = 5;
	public virtual void Update () {
		pfltEmitTime = pfltEmitTime - Time.deltaTime;
		if (pfltEmitTime < 0) Destroy(this.gameObject);
		}
	}

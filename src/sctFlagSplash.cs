/*
 * Drifts the object up and forward equally, 1.2 units per second.
 */
using UnityEngine;

[System.Serializable]
public class sctFlagSplash : MonoBehaviour {
	
	public void FixedUpdate () {
		float dubVal = Time.deltaTime * 1.2f;
		
		transform.position += new Vector3(0,dubVal,dubVal);
	}
}

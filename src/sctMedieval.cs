using UnityEngine;

[System.Serializable]
public class sctMedieval : MonoBehaviour {
	
	private Vector3 pvecPlacement;
	private float pfltTimer = 1.0F;
	
	
	/*
	 * This script is to prevent sheep/tank from landing on top of the Medieval testure object.
	 * 
	*/
	public virtual void  Awake (){
		pvecPlacement = transform.position;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// The position is forced back each frame for about one second, then the script is removed.
		if ( transform.position != pvecPlacement )
			transform.position = pvecPlacement;
		
		pfltTimer -= Time.deltaTime;
		if ( pfltTimer < 0 )
			Destroy (this);
	}
}

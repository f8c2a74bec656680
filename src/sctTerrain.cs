/*
 * Unless the y scale is 2 or 3, builds a 512 by 512 cube named Base just below the origin, then
 * removes the script.
 */
using UnityEngine;

[System.Serializable]
public class sctTerrain : MonoBehaviour {
	private Terrain pTerrain;
	
	public virtual void  Awake (){
		// Return if terrain is not just a base.
		if ( transform.localScale.y == 2 || transform.localScale.y == 3 ) {
			Destroy (this);
			return;
		}
		
		// Base.
		var gobBase = GameObject.CreatePrimitive (PrimitiveType.Cube);
		gobBase.name = "Base";
		
		gobBase.transform.localScale = new Vector3 (512, 2, 512);
		gobBase.transform.position = new Vector3 (0, -1.25F, 0);
		// Unity's built-in Ignore Raycast layer.
		gobBase.layer = 2;
		
		
		Destroy (this);
	}
}

using UnityEngine;

[System.Serializable]
public class sctRiver : MonoBehaviour {
	
	
	// Update is called once per frame
	public virtual void  Update (){
		// Turns about one degree per second around the vertical axis.
		transform.Rotate (Vector3.up * Time.deltaTime);
	}
}

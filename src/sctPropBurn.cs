/*
 * Spawns the fire prefab at the prop's position and rotation when Flared is called, and loops the
 * attached audio.
 */
using UnityEngine;

[System.Serializable]
public class sctPropBurn : MonoBehaviour {
	public GameObject pgobFire;
	
	private AudioSource	pausAudio;
	
	public virtual void  Start (){
		pausAudio = (AudioSource) GetComponent (typeof(AudioSource));
	}
	
	public virtual void  Flared (){
		Instantiate (pgobFire, transform.position, transform.rotation);
		
		pausAudio.Play ();
		pausAudio.loop = true;
	}
}

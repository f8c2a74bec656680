/*
 * Sets a fixed start pose, attaches a small explosion effect, plays a tank hum, then moves forward
 * each frame at 5 units per second.
 */
using UnityEngine;

[System.Serializable]
public class sctTankSplash : MonoBehaviour {
	public GameObject pgobSmallExplosion;
	
	private AudioSource pausAudio;
	
	private Vector3 pvecTarget;
	
	public virtual void  Start (){
		transform.position = new Vector3( 2f, -1.9f, 25f );
		transform.eulerAngles = new Vector3( 0f, 180f, 0f );
		
		// This is an absolute world point: forward at yaw 180 gives (0, 4, -10000), so the heading
		// stays almost level along negative z.
		pvecTarget = transform.forward * 10000;
		pvecTarget.y += 4; 
		
		var obj = (GameObject) Instantiate (pgobSmallExplosion, transform.position, transform.rotation);
		obj.transform.parent = transform;
		obj.transform.localPosition = Vector3.zero;
		obj.particleEmitter.emit = true;
		
		pausAudio = (AudioSource) GetComponent (typeof (AudioSource));
		pausAudio.clip =  (AudioClip)Resources.Load("Audio/TankHum");
		pausAudio.Play ();
	}
	
	public virtual void  Update (){
		transform.LookAt (pvecTarget);
		transform.Translate (Vector3.forward * 5 * Time.deltaTime, Space.Self);
	}
}

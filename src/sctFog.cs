/*
 * Pushes the inspector fog colour and toggle into global render settings once, then removes
 * itself.
 */
using UnityEngine;

[System.Serializable]
public class sctFog : MonoBehaviour {
	public Color pclrFogColor = Color.black;
	public bool pbooFog = false;
	
	public virtual void  Awake (){
		RenderSettings.fogColor = pclrFogColor;
		RenderSettings.fog = pbooFog;	// Fog off by default.
		
		Destroy (this);
	}
}

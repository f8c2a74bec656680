using UnityEngine;

[System.Serializable]
public class sctLight : MonoBehaviour {
	
	static public float sfltLightIntensityDefault;
	
	private LightShadows pllsLightShadows;
	private LightShadows pllsLightShadowsOriginal;
	
	private bool pbooNoShadow = false;
	
	private int	pintShadowQualify = 0;
	private int pintVisionSetting = 0;
	private float pfltIntensitySetting = 0;
	private bool pbooWasPerformanceHit;
	
	private AudioSource pausAudio;
	
	public virtual void  Awake (){
		// Every light writes this shared static, so it ends up holding whichever light woke last.
		sfltLightIntensityDefault = light.intensity;
	}
	public virtual void  Start (){
		// Do not take shadow settings into account for lights with shadow set to none.
		if ( light.shadows == LightShadows.None )
			pbooNoShadow = true;
		else {
			// Disable initially; at 60 fps or more the light gets its own shadows back.
			pllsLightShadowsOriginal = light.shadows;
			light.shadows = LightShadows.None;
			// Shadowed lights start at quality 2 and can only be lowered, never raised again.
			pintShadowQualify = 2;
		}
		
		pintVisionSetting = sctGUI.sintVisionSetting;
	}
	
	public virtual void  FixedUpdate (){
		// Update light vision.
		if ( pintVisionSetting != sctGUI.sintVisionSetting ) {
			pintVisionSetting = sctGUI.sintVisionSetting;
			
			// Dim and dark vision both switch this light off; only normal vision turns it back on.
			switch (pintVisionSetting) {
				// Normal vision
				case 0: if ( !light.enabled ) light.enabled = true; break;
				// Dim vision
				case 1: if ( light.enabled ) light.enabled = false; break;
				// Dark vision
				case 2: if ( light.enabled ) light.enabled = false; break;
			}
		}
		
		
		// Update light intensity.
		if ( pfltIntensitySetting != sctGUI.sfltLightIntensity ) {
			pfltIntensitySetting = sctGUI.sfltLightIntensity;
			light.intensity = pfltIntensitySetting;
		}
		
		
		// Lights that had no shadows, or lost them to a low frame rate, skip all shadow handling
		// from here on.
		if (!pbooNoShadow) {
			// Performance hit function is called.
			if ( sctGUI.sbooPerformanceHit ) {
				// Store shadow settings and disable shadows.
				if ( !pbooWasPerformanceHit ) {
					pbooWasPerformanceHit = true;
					
					// Shadows are saved before disabling so the restore below brings back the
					// exact setting.
					pllsLightShadows = light.shadows;
					light.shadows = LightShadows.None;
				}
			} else {
				// Restore shadows.
				if ( pbooWasPerformanceHit ) {
					pbooWasPerformanceHit = false;
					light.shadows = pllsLightShadows;
				}
				
				
				// Qualify for performance.
				if ( sctGUI.sfltFrameRate < 30 ) {
					// Below 30 fps shadows are dropped for good by marking the light as
					// shadowless.
					if ( pintShadowQualify > 0 ) {
						pintShadowQualify = 0;
						light.shadows = LightShadows.None;
						
						pbooNoShadow = true;
					}
				} else if ( sctGUI.sfltFrameRate < 60 ) {
					// Between 30 and 60 fps shadows step down to hard once.
					if ( pintShadowQualify > 1 ) {
						pintShadowQualify = 1;
						light.shadows = LightShadows.Hard;
					}
				} else if ( pintShadowQualify > 1 ) {
					light.shadows = pllsLightShadowsOriginal;
				}
			}
		}
	}
}

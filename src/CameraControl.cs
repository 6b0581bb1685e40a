/*
 * Runs once when the scene starts to set up the main camera and scene rendering from values set in
 * the Inspector. It assigns the skybox material, sets the fog, and moves the Player-tagged object
 * to a stored position. It then sets up the camera's image-effect components by name through
 * late-bound property sets. For each effect, the holder's values are copied when its flag is on,
 * and fixed values are written or the effect is disabled when it is off. Start can also ask a
 * WarpingManager component to load lightmaps, and Update keeps the skybox material from being
 * swapped out.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/// <summary>
/// Bloom and lens-flare values for the camera's BloomAndFlares component, applied only when
/// setBloom is true. When it is false, Start writes fixed values instead and ignores every other
/// field here.
/// </summary>
[System.Serializable]
public class bloomHolder
{
	public bool setBloom;
	public int bloomSepblurSpread;
	public int useSrcAlphaAsMask;
	public int bloomIntensity;
	public int bloomThreshhold;
	public int bloomBlurIterations;
	public bool bloomLensflare;
	public int bloomHollywoodFlareBlur;
	public int bloomHollyStretchWidth;
	public int bloomLensflareIntensity;
	public int bloomLensflareThreshhold;
}
/// <summary>
/// Edge-blur values for the EdgeBlurEffectNormals component. When setEdgeBlurEffectNormals is
/// false, Start only disables that component and leaves its other properties unchanged.
/// </summary>
[System.Serializable]
public class edgeHolder
{
	public bool setEdgeBlurEffectNormals;
	public int edgeSensDepth;
	public int edgeSensNormals;
	public float edgeDetSpread;
	public float edgeFilterRadius;
	public bool edgeShowEdges;
	public int edgeIterations;
}
[System.Serializable]
 public class CameraControl : MonoBehaviour {

	/// <summary>
	/// Set from Camera.main in Start. While it is null, Start skips all skybox and effect setup and
	/// Update does nothing.
	/// </summary>
	public Camera cam ;
	/// <summary>
	/// Skybox material that Start assigns and Update reassigns whenever the camera's Skybox holds a
	/// different material.
	/// </summary>
	public Material sbox;
	public bool fogOn;
	/// <summary>
	/// Written directly to RenderSettings.fogDensity in Start.
	/// </summary>
	public float fogLevel;
	/// <summary>
	/// World position that the first Player-tagged object is moved to at start.
	/// </summary>
	public Vector3 mypos;
	/// <summary>
	/// When true, Start passes _lightmapName with a trailing slash to SetLightMaps.
	/// </summary>
	public bool _isLoadingLightmap ;
	public string _lightmapName ;
	
	public dofHolder DofSettings;	
	public ssaoHolder SsaoSettings;
	public glowHolder GlowSettings;
	public bloomHolder BloomSettings;
	public edgeHolder EdgeSettings;
	
	
	public void Start () {
		

		
		// Camera.main returns null when no enabled camera is tagged MainCamera, and every guarded
		// block below depends on this result.
		cam = Camera.main;
		if(cam!=null)
			RuntimeServices.SetProperty(cam.GetComponent("Skybox"), "material", sbox);
		// Fog density and the fog switch are applied even when no camera was found.
		RenderSettings.fogDensity = fogLevel;			
		RenderSettings.fog =fogOn;	 

		// The player is only moved if an object with the Player tag exists; otherwise mypos has no
		// effect.
		if(GameObject.FindWithTag("Player")!=null)
		{
			GameObject g1 =GameObject.FindWithTag("Player");
			g1.transform.position =mypos;
		}

		

		// All effect setup sits inside this check, so the effects are not touched when there is no
		// main camera.
		if(cam!=null)
		{
		// The DepthOfField component is never enabled or disabled here; turning the flag off
		// resets focalZEnd to 40 and focalFalloff to 1.
		if (DofSettings.setDOF) {
		    RuntimeServices.SetProperty(cam.GetComponent("DepthOfField"), "focalZEnd", DofSettings.focalZEnd);
		    RuntimeServices.SetProperty(cam.GetComponent("DepthOfField"), "focalFalloff", DofSettings.focalFalloff);
		}
		else
		{
		    RuntimeServices.SetProperty(cam.GetComponent("DepthOfField"), "focalZEnd", 40.0f);
		    RuntimeServices.SetProperty(cam.GetComponent("DepthOfField"), "focalFalloff", 1);	
		}
			
	    // As with depth of field, a false flag writes fixed SSAO values rather than disabling the
	    // component.
	    if (SsaoSettings.setSSAO) {
			RuntimeServices.SetProperty(cam.GetComponent("SSAOEffect"), "m_Radius", SsaoSettings.ssaoRadius);
			RuntimeServices.SetProperty(cam.GetComponent("SSAOEffect"), "m_OcclusionIntensity", SsaoSettings.ssaoOcclusionIntensity);
			RuntimeServices.SetProperty(cam.GetComponent("SSAOEffect"), "m_Blur", SsaoSettings.ssaoBlur);
			RuntimeServices.SetProperty(cam.GetComponent("SSAOEffect"), "m_Downsampling", SsaoSettings.ssaoDownsampling);
			RuntimeServices.SetProperty(cam.GetComponent("SSAOEffect"), "m_OcclusionAttenuation", SsaoSettings.ssaoOcclusionAttenuation);
			RuntimeServices.SetProperty(cam.GetComponent("SSAOEffect"), "m_MinZ", SsaoSettings.ssaoMinZ);
			
		}
		else
		{
			RuntimeServices.SetProperty(cam.GetComponent("SSAOEffect"), "m_Radius", 0.8f);
			RuntimeServices.SetProperty(cam.GetComponent("SSAOEffect"), "m_OcclusionIntensity", 1.5f);
			RuntimeServices.SetProperty(cam.GetComponent("SSAOEffect"), "m_Blur", 2);
			RuntimeServices.SetProperty(cam.GetComponent("SSAOEffect"), "m_Downsampling", 2);
			RuntimeServices.SetProperty(cam.GetComponent("SSAOEffect"), "m_OcclusionAttenuation", 1);
			RuntimeServices.SetProperty(cam.GetComponent("SSAOEffect"), "m_MinZ", 0.01f);
		}
				
		
		// Glow is the first effect here that is switched on or off through its enabled property,
		// not just reset to fixed values.
		if(GlowSettings.setGlow){
			RuntimeServices.SetProperty(cam.GetComponent("GlowEffect"), "enabled", true);
			RuntimeServices.SetProperty(cam.GetComponent("GlowEffect"), "glowIntensity", GlowSettings.glowIntensity);
			RuntimeServices.SetProperty(cam.GetComponent("GlowEffect"), "blurIterations", GlowSettings.glowBlurIterations);
			RuntimeServices.SetProperty(cam.GetComponent("GlowEffect"), "blurSpread", GlowSettings.glowBlurSpread);
			RuntimeServices.SetProperty(cam.GetComponent("GlowEffect"), "glowTint", GlowSettings.glowColor);

		}
		else
			RuntimeServices.SetProperty(cam.GetComponent("GlowEffect"), "enabled", false);
		
		
		// Bloom has no enable toggle here; when the flag is false, all ten properties get fixed
		// values, with lens flares turned off.
		if (BloomSettings.setBloom) {
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "sepBlurSpread", BloomSettings.bloomSepblurSpread);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "useSrcAlphaAsMask", BloomSettings.useSrcAlphaAsMask);
			
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "bloomIntensity", BloomSettings.bloomIntensity);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "bloomThreshhold", BloomSettings.bloomThreshhold);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "bloomBlurIterations", BloomSettings.bloomBlurIterations);
		    
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "lensflares", BloomSettings.bloomLensflare);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "hollywoodFlareBlurIterations", BloomSettings.bloomHollywoodFlareBlur);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "hollyStretchWidth", BloomSettings.bloomHollyStretchWidth);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "lensflareIntensity", BloomSettings.bloomLensflareIntensity);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "lensflareThreshhold", BloomSettings.bloomLensflareThreshhold);
		    
		}
		else
		{
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "sepBlurSpread", 1.5f);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "useSrcAlphaAsMask", 0.5f);
			
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "bloomIntensity", 0.68f);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "bloomThreshhold", 0.2f);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "bloomBlurIterations", 3);
		    
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "lensflares", false);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "hollywoodFlareBlurIterations", 4);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "hollyStretchWidth", 2.5f);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "lensflareIntensity", 0.75f);
		    RuntimeServices.SetProperty(cam.GetComponent("BloomAndFlares"), "lensflareThreshhold", 0.5f);
		}
		
		
		// When the flag is on, the component is enabled before its values are copied.
		if (EdgeSettings.setEdgeBlurEffectNormals) {
		    RuntimeServices.SetProperty(cam.GetComponent("EdgeBlurEffectNormals"), "enabled", true);
		    RuntimeServices.SetProperty(cam.GetComponent("EdgeBlurEffectNormals"), "sensitivityDepth", EdgeSettings.edgeSensDepth);
		    RuntimeServices.SetProperty(cam.GetComponent("EdgeBlurEffectNormals"), "sensitivityNormals", EdgeSettings.edgeSensNormals);
		    RuntimeServices.SetProperty(cam.GetComponent("EdgeBlurEffectNormals"), "edgeDetectSpread", EdgeSettings.edgeDetSpread);
		    RuntimeServices.SetProperty(cam.GetComponent("EdgeBlurEffectNormals"), "filterRadius", EdgeSettings.edgeFilterRadius);
		    RuntimeServices.SetProperty(cam.GetComponent("EdgeBlurEffectNormals"), "showEdges", EdgeSettings.edgeShowEdges);
		    RuntimeServices.SetProperty(cam.GetComponent("EdgeBlurEffectNormals"), "iterations", EdgeSettings.edgeIterations);
		}
		else
			RuntimeServices.SetProperty(cam.GetComponent("EdgeBlurEffectNormals"), "enabled", false);
		}
		
		
		// This runs whether or not a camera was found. For example, a _lightmapName of "Level1" is
		// sent as "Level1/" to SetLightMaps on the WarpingManager of the GUIController-tagged
		// object.
		if ( _isLoadingLightmap )
		 
		UnityRuntimeServices.Invoke(GameObject.FindWithTag("GUIController")
				.GetComponent("WarpingManager"),
				"SetLightMaps", new object[] { _lightmapName + "/" }, typeof(MonoBehaviour));
		
	}
	


	/// <summary>
	/// Each frame, the camera's current skybox material is compared with sbox and reassigned if it
	/// differs, so a swap made elsewhere is undone on the next frame.
	/// </summary>
	public void Update()
	{

		if (cam!=null && !RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(cam.GetComponent("Skybox"), "material"), sbox))
		{
			RuntimeServices.SetProperty(cam.GetComponent("Skybox"), "material", sbox);
		}
		
	}	
}

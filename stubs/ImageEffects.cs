// Stand-ins for the image effects on the camera that CameraControl sets (renderer parts from
// Unity's image effect packages): fields only, since nothing is rendered here. Each is typed float
// where CameraControl writes a fraction.
using UnityEngine;

public class DepthOfField : MonoBehaviour {
	public float focalZEnd;
	public int focalFalloff;
}

public class SSAOEffect : MonoBehaviour {
	public float m_Radius;
	public float m_OcclusionIntensity;
	public int m_Blur;
	public int m_Downsampling;
	public int m_OcclusionAttenuation;
	public float m_MinZ;
}

public class GlowEffect : MonoBehaviour {
	public float glowIntensity;
	public int blurIterations;
	public float blurSpread;
	public Color glowTint;
}

public class BloomAndFlares : MonoBehaviour {
	public float sepBlurSpread;
	public float useSrcAlphaAsMask;
	public float bloomIntensity;
	public float bloomThreshhold;
	public int bloomBlurIterations;
	public bool lensflares;
	public int hollywoodFlareBlurIterations;
	public float hollyStretchWidth;
	public float lensflareIntensity;
	public float lensflareThreshhold;
}

public class EdgeBlurEffectNormals : MonoBehaviour {
	public float sensitivityDepth;
	public float sensitivityNormals;
	public float edgeDetectSpread;
	public float filterRadius;
	public bool showEdges;
	public int iterations;
}

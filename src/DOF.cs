/*
 * Serializable settings holders for depth of field, SSAO and glow, each pairing a bool flag with
 * its values; none of these classes contains any logic.
 */
using System;
using UnityEngine;

[Serializable]
public class dofHolder
{
    public bool setDOF = false;
    public float focalZEnd;
	public int focalFalloff;
}

[Serializable]
public class ssaoHolder
{
    public bool setSSAO = false;
	public float ssaoRadius;
	public float ssaoOcclusionIntensity;
	public int ssaoBlur;
	public int ssaoDownsampling;
	public int ssaoOcclusionAttenuation;
	/// <summary>
	/// Only this field and the flags get an explicit default.
	/// </summary>
	public float ssaoMinZ = 0.0f;
}

[Serializable]
public class glowHolder
{
    public bool setGlow = false;
    public float glowIntensity;
	public int glowBlurIterations;
	public float glowBlurSpread;
	public Color glowColor;
}

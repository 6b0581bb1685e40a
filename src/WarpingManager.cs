using UnityEngine;

/// <summary>
/// Sits on the GUIController object; CameraControl asks it by name for a level's lightmaps.
/// </summary>
public class WarpingManager : MonoBehaviour
{
	/// <summary>
	/// Makes the lightmap textures kept under Resources/folder the scene's lightmaps, one
	/// LightmapData each.
	/// </summary>
	public void SetLightMaps(string folder)
	{
		Object[] maps = Resources.LoadAll(folder, typeof(Texture2D));
		LightmapData[] data = new LightmapData[maps.Length];
		for (int i = 0; i < maps.Length; i++)
		{
			data[i] = new LightmapData();
			data[i].lightmapFar = (Texture2D)maps[i];
		}
		LightmapSettings.lightmaps = data;
	}
}

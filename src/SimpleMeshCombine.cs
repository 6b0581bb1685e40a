/*
 * Holds only settings data: source objects, the combined result, its mesh name and option flags.
 */
using UnityEngine;

[AddComponentMenu("Simple Mesh Combine")]
public class SimpleMeshCombine : MonoBehaviour {
	public GameObject[] combinedGameOjects ;
	public GameObject combined ;
	public string meshName = "Combined_Meshes" ;
	public bool _advanced ;
	public bool _savedPrefab ;
	public bool _generateLightmapUV ;
}

/*
 * On start, sets the mip bias of the main and _BumpMap textures of every shared material on this
 * renderer to mipmap.
 */
using UnityEngine;

public class mipmap2 : MonoBehaviour {
	public float mipmap = -1.5f ;
	void Start () {
	foreach(Material myMaterial in gameObject.GetComponent<Renderer>().sharedMaterials) {
	myMaterial.mainTexture.mipMapBias = mipmap ;
	Texture _texture = myMaterial.GetTexture("_BumpMap");
	_texture.mipMapBias = mipmap ;
	myMaterial.SetTexture("_BumpMap", _texture);
}
	}
}

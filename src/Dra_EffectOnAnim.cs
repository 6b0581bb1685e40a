/*
 * Spawns thisEffect as a child of here each time onThisAnim starts playing on the attached
 * Animation.
 */
using UnityEngine;

public class Dra_EffectOnAnim : MonoBehaviour {
	public AnimationClip onThisAnim ;
	public GameObject thisEffect ;
	public GameObject here ;
	private string animName ;
	private float time ;
	private bool played;

	void Start() {
	}

	void Update() {
		animName = onThisAnim.name ;
		if (GetComponent<Animation>().IsPlaying(animName)&&played==false) {
			time = 0;
			played = true;
			GameObject effectClone = (GameObject)Object.Instantiate(thisEffect, here.transform.position, here.transform.rotation);
			effectClone.transform.parent = here.transform;
		}
		// Once time reaches the clip length, played clears, so the next playback spawns another
		// effect.
		if (time < onThisAnim.length)
		time += Time.deltaTime ;
		else
		played=false;
	}
}

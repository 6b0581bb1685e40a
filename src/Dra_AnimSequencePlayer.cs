/*
 * Cycles through the anims clips in order on the attached Animation, wrapping back to the first
 * after the last.
 */
using UnityEngine;

public class Dra_AnimSequencePlayer : MonoBehaviour {
	public AnimationClip[] anims ;
	private float next ;
	private string animName ;
	private float time ;

	void Start() {
		next = 0 ;
	}

	void Update() {
		animName = anims[(int)next].name ;
		time += Time.deltaTime ;
		if (!GetComponent<Animation>().IsPlaying(animName)) {
			time = 0 ;
			GetComponent<Animation>().Play(animName);
		}
		// Advance once the clip's length has passed since it was last started.
		if (time > anims[(int)next].length) {
			next += 1 ;
			if (next == anims.Length)
				next = 0 ;
		}
	}
}

/*
 * Keeps playing a randomly chosen clip from anims, picking again once its length has elapsed.
 */
using UnityEngine;

public class Dra_RandomAnimPlayer : MonoBehaviour {
	public AnimationClip[] anims ;
	private float rnd ;
	private string animName ;
	private float time ;

	void Start() {
		// Integer Random.Range excludes its upper bound, so for a non-empty array the pick lies in
		// 0..anims.Length-1.
		rnd = Mathf.Round(Random.Range(0,anims.Length)) ;
	}

	void Update() {
		animName = anims[(int)rnd].name ;
		time += Time.deltaTime ;
		if (!GetComponent<Animation>().IsPlaying(animName)) {
			time = 0 ;
			GetComponent<Animation>().Play(animName);
		}
		if (time > anims[(int)rnd].length)
		rnd = Mathf.Round(Random.Range(0,anims.Length)) ;
	}
}

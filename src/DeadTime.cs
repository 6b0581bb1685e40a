/*
 * Destroys its own game object deadTime seconds after the component awakes.
 */
using UnityEngine;

public class DeadTime : MonoBehaviour {
	public float deadTime ;

	void Awake() {
		MonoBehaviour.Destroy(gameObject,deadTime);
	}
}

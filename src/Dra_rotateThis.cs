/*
 * Spins the object each frame by the given degrees per second around each axis, in local space
 * when local is set and in world space otherwise.
 */
using UnityEngine;

public class Dra_rotateThis : MonoBehaviour {
	public float rotationSpeedX = 90 ;
	public float rotationSpeedY  ;
	public float rotationSpeedZ  ;
	public bool local = true ;
	void Update () {
			if (local == true) {
				transform.Rotate (new Vector3 (rotationSpeedX, rotationSpeedY, rotationSpeedZ)* Time.deltaTime);
			}
			if (local == false) {
			transform.Rotate (new Vector3 (rotationSpeedX, rotationSpeedY, rotationSpeedZ)* Time.deltaTime, Space.World);
			}
		}
}

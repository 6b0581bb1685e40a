/*
 * Spins the object about its y axis from horizontal mouse drags while the left button is held, and
 * the speed then decays.
 */
using System;
using UnityEngine;

[Serializable]
public class spin : MonoBehaviour
{
	private float spinSpeed = 0.0f;
	
	
public virtual void Update()
{
	if(Input.GetMouseButton(0))
	{
		int sign = (int)Mathf.Sign(Input.GetAxis("Mouse X"));
		float deltaRotation = Mathf.Pow(Mathf.Abs(Input.GetAxis("Mouse X")), 1.3f);
		spinSpeed -= deltaRotation*sign*Time.deltaTime * 20;
	}
	
	float newY = transform.rotation.eulerAngles.y + spinSpeed;
	Quaternion rotation = transform.rotation;
	Vector3 euler = rotation.eulerAngles;
	euler.y = newY;
	rotation.eulerAngles = euler;
	transform.rotation = rotation;

	// Each frame removes a deltaTime*10 fraction of the speed, so the spin eases out.
	spinSpeed = Mathf.Lerp(spinSpeed, 0, Time.deltaTime*10f);
}
}

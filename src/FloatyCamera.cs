/*
 * While Fire1 is held, mouse movement turns the object and the Vertical and Horizontal axes move
 * it along its own forward and right directions. Releasing the button freezes it in place.
 */
using System;
using UnityEngine;

[Serializable]
public class FloatyCamera : MonoBehaviour
{
	public float lookSpeed;
	public float moveSpeed;
	public float rotationX;
	public float rotationY;

	public FloatyCamera()
	{
		lookSpeed = 15f;
		moveSpeed = 15f;
	}

	public virtual void Main()
	{
	}

	public virtual void Update()
	{
		if( Input.GetButton("Fire1") )
		{
			rotationX = rotationX + Input.GetAxis("Mouse X") * lookSpeed;
			rotationY = rotationY + Input.GetAxis("Mouse Y") * lookSpeed;
			// Only pitch is clamped, to -90..90 degrees, so the view cannot tip past straight up
			// or down. Yaw keeps accumulating without bound.
			rotationY = Mathf.Clamp(rotationY, -90f, 90f);
			transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
			transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);
			transform.position = transform.position + transform.forward * moveSpeed * Input.GetAxis("Vertical");
			transform.position = transform.position + transform.right * moveSpeed * Input.GetAxis("Horizontal");
		}
	}
}

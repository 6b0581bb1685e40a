/*
 * Spins the object each frame around its local up, right and forward axes, by y, x and z degrees
 * per second.
 */
using UnityEngine;

public class rotateMaster : MonoBehaviour
{
	public int x;
	public int y;
	public int z;

	public void Update ()
	{
			transform.Rotate(Vector3.up * Time.deltaTime*y);
			transform.Rotate(Vector3.right * Time.deltaTime*x);
			transform.Rotate(Vector3.forward * Time.deltaTime*z);
	}
}

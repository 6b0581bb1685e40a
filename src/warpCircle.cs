/*
 * Spins an effect object and sinks it from where it spawned, then destroys it three seconds after
 * Awake.
 */
using System.Collections;
using UnityEngine;

public class warpCircle : MonoBehaviour
{
	public int x;
	public int y;
	public int z;
	public Vector3 startPosition;

	public void Awake () {
		startPosition = transform.position;
		StartCoroutine(die());
	}

	public void Update () 
	{

		// Spinning and sinking stop once y reaches this fixed height; the object sinks at 0.4
		// units per second.
		if(transform.position.y > -0.07610719f)
			{
				transform.Rotate(Vector3.up * Time.deltaTime*y);
				transform.Rotate(Vector3.right * Time.deltaTime*x);
				transform.Rotate(Vector3.forward * Time.deltaTime*z);
				transform.Translate(0,Time.smoothDeltaTime * -0.4f,0);
			}
	
	}

	public IEnumerator die ()
	{
		yield return new WaitForSeconds(3);
 		Destroy(gameObject);
	}
}

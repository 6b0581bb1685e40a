/*
 * Right-click toggles between the zoom and normal field of view on the attached camera.
 */
using UnityEngine;

public class Zoom_in : MonoBehaviour {
	public int zoom = 22;
	public int normal = 40;
	public float smooth = 5;
	private bool isZoomed ;

	void  Update ()  {
		if ( Input.GetMouseButtonDown (1) ) 
			isZoomed = ! isZoomed ;
		// Lerp covers deltaTime*smooth of the gap each frame, e.g. 1/60*5 is about 8%, so the
		// change eases out.
		if (isZoomed == true) 
			GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, zoom, Time.deltaTime * smooth); 
		else
			GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, normal, Time.deltaTime * smooth);
		
	}
}

/*
 * Orbits the camera around the world origin by mouse drag, ignoring presses over any GUITexture
 * under guiObject. Drag adds to a velocity that decays each frame, height stays within 0 to 5, and
 * the view always faces (0,1,0).
 */
using UnityEngine;

public class cameraViewObject : MonoBehaviour {
	public GameObject guiObject;
	private Vector2 rotationVelocity;

	void Start () {

	}

	void Update () {
		bool inGUIArea = false;
		if(guiObject!=null)
			foreach(GUITexture tx in guiObject.GetComponentsInChildren<GUITexture>()){
				if(tx.HitTest(Input.mousePosition))
					inGUIArea = true;
			}
		if(!inGUIArea)
			if(Input.GetMouseButton(0) || Input.GetMouseButton(2)){
				// Power 1.5 damps small horizontal moves and boosts large ones; Sign restores the
				// direction.
				rotationVelocity.x += Mathf.Pow(Mathf.Abs(Input.GetAxis("Mouse X")),1.5f)*Mathf.Sign(Input.GetAxis("Mouse X"));
				rotationVelocity.y -= Input.GetAxis("Mouse Y")*0.04f;
			}
		
		Vector3 position = transform.position;
		position.y += rotationVelocity.y;
		transform.position = position;
		transform.RotateAround(Vector3.zero,Vector3.up,rotationVelocity.x);
		rotationVelocity = Vector2.Lerp(rotationVelocity,Vector2.zero,Time.deltaTime*10);
		
		position = transform.position;
		position.y = Mathf.Clamp(transform.position.y,0,5);
		transform.position = position;
		transform.LookAt(new Vector3(0,1,0));
	}
}

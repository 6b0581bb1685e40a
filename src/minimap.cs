/*
 * Runs a minimap camera, kept across scene loads, that follows the Player-tagged object from
 * height units above. It starts disabled; the Map button toggles it unless the GUIController's
 * chat reports typing, and enabling reapplies a viewport rect starting at 0.8, 0.8.
 */
using System;
using UnityEngine;

[Serializable]
public class minimap : MonoBehaviour
{
	public int height;
	public GameObject target;
	public bool on;
	public GameObject GOD;
	
	public minimap(){
		// By default the camera sits 11 units above the target.
		height = 11;
	}
	
	public virtual void Awake (){
		UnityEngine.Object.DontDestroyOnLoad (transform.gameObject);
	}
	
	public virtual void Start (){
		toggleMinimap ();
		GOD = GameObject.FindWithTag ("GUIController");
		((Camera)this.GetComponent(typeof (Camera))).enabled = false;
	}
	
	public virtual void Update (){
		if (cInput.GetButtonUp ("Map") && GOD.GetComponent<chat>().isTyping==false)
		if (on) {
			on=false;
			((Camera)this.GetComponent(typeof (Camera))).enabled = false;
		}else{
			on=true;
			((Camera)this.GetComponent(typeof (Camera))).enabled = true;
			toggleMinimap ();
		}
		if (target != null){
			Vector3 position = transform.position;
			position.x = target.transform.position.x;
			transform.position = position;
			position = transform.position;
			position.z = target.transform.position.z;
			transform.position = position;
			position = transform.position;
			position.y = target.transform.position.y + height;
			transform.position = position;
		}else {
			// Until a Player-tagged object exists, this search repeats every frame.
			target = GameObject.FindWithTag("Player");
		}
	}
	
	public virtual void toggleMinimap (){
		GetComponent<Camera>().rect = new Rect(0.8f, 0.8f, 1, 1);
	}
}

/*
 * Each click on this object's collider hides or shows BG and all its children in turn.
 */
using UnityEngine;

public class VisibleBG : MonoBehaviour {
	public bool myCheck = true ;
	public GameObject BG ;
	void OnMouseDown () {
		if(myCheck == true){
			BG.SetActiveRecursively(false);
			myCheck = false ;
		} else {
			if(myCheck == false){
			BG.SetActiveRecursively(true);
			myCheck = true ;
			}
		}
	}
}

/*
 * Each click on this object's collider toggles camAnim between stopped and playing, tracked by
 * myCheck.
 */
using UnityEngine;

public class StopCAM : MonoBehaviour {
	public bool myCheck = true ;
	public Animation camAnim ;
	void OnMouseDown () {
		if(myCheck == true){
			camAnim.GetComponent<Animation>().Stop();
			myCheck = false ;
		} else if(myCheck == false){
			camAnim.GetComponent<Animation>().Play();
			myCheck = true ;
		}
	}
}

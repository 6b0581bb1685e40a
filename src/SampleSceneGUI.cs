/*
 * Draws a demo menu of seven small unlabeled buttons, each spawning one effect prefab at a fixed
 * height above the origin with no rotation. The effect names exist only as tooltips, shown in a
 * label at the screen's bottom-left while the mouse hovers a button. Clones are not tracked here,
 * so every click adds another instance.
 */
using UnityEngine;

public class SampleSceneGUI : MonoBehaviour {
	public GUISkin mySkin ;
	public GameObject effect01 ;
	public GameObject effect02 ;
	public GameObject effect03 ;
	public GameObject effect04 ;
	public GameObject effect05 ;
	public GameObject effect06 ;
	public GameObject effect07 ;
	void OnGUI() {
		GUI.skin = mySkin ;
		GUI.Label(new Rect(70,10,200,30),"FT_BloodEffect_Vol01") ;
		// Buttons are 20 pixels square, stepping 30 pixels right along one row at y 40.
		if(GUI.Button(new Rect(10,40,20,20),new GUIContent(string.Empty,"Blood_Explosion"))){
		Object.Instantiate(effect01,new Vector3(0,1.1f,0),Quaternion.Euler(0,0,0));};
		if(GUI.Button(new Rect(40,40,20,20),new GUIContent(string.Empty,"Blood_FallDown"))){
		Object.Instantiate(effect02,new Vector3(0,2.1f,0),Quaternion.Euler(0,0,0));};
		if(GUI.Button(new Rect(70,40,20,20),new GUIContent(string.Empty,"Blood_Myst_Cone"))){
		Object.Instantiate(effect03,new Vector3(0,1.5f,0),Quaternion.Euler(0,0,0));};
		if(GUI.Button(new Rect(100,40,20,20),new GUIContent(string.Empty,"Blood_Myst_Sphere"))){
		Object.Instantiate(effect04,new Vector3(0,1.5f,0),Quaternion.Euler(0,0,0));};
		if(GUI.Button(new Rect(130,40,20,20),new GUIContent(string.Empty,"Blood_Object"))){
		Object.Instantiate(effect05,new Vector3(0,0,0),Quaternion.Euler(0,0,0));};
		if(GUI.Button(new Rect(160,40,20,20),new GUIContent(string.Empty,"Blood_Splash_Cone"))){
		Object.Instantiate(effect06,new Vector3(0,1.5f,0),Quaternion.Euler(0,0,0));};
		if(GUI.Button(new Rect(190,40,20,20),new GUIContent(string.Empty,"Blood_Splash_Sphere"))){
		Object.Instantiate(effect07,new Vector3(0,1.5f,0),Quaternion.Euler(0,0,0));};
		// Placed after the buttons so GUI.tooltip already holds the hovered button's text.
		GUI.Label(new Rect(10,Screen.height-30,200,30),GUI.tooltip) ;
	}
}

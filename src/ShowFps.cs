/*
 * Counts frames over intervals of just over one second of real time, then shows milliseconds per
 * frame and FPS in a hidden GUIText object created on first use and destroyed on disable.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShowFps : MonoBehaviour {
	private GUIText gui ;
	private float updateInterval = 1.0f ;
	private double lastInterval  ;
	private int frames  ;

	void Start() {
		lastInterval = Time.realtimeSinceStartup ;
		frames = 0 ;
	}

	void OnDisable() {
		if (gui) 
		DestroyImmediate(gui.gameObject);
	}

	void Update() {
		frames++ ;
		float time = Time.realtimeSinceStartup ;
		if (time > lastInterval + updateInterval) {
			if (!gui) {
				GameObject go = new GameObject ("FPS Display", typeof(GUIText));
				go.hideFlags = HideFlags.HideAndDontSave ;
				go.transform.position = Vector3.zero ;
				gui = go.GetComponent<GUIText>() ;
				gui.pixelOffset = new Vector2 (5, 55) ;
			}
			// E.g. 72 frames in 1.2 s give 60.00FPS and 16.7ms.
			float fps = (float)(frames / (time - lastInterval)) ;
			float ms = 1000.0f / Mathf.Max(fps, 0.00001f) ;
			gui.text = ms.ToString("f1")+"ms " + fps.ToString("f2")+"FPS" ;
			frames = 0 ;
			lastInterval = time ;
		}
	}
}

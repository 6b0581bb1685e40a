// Stand-in for CS_Cloud, the cloud renderer that FadeCloud drives (a bought package, not part
// of these scripts): it keeps Fading, 0 hidden to 1 shown, and draws nothing.
using UnityEngine;

public class CS_Cloud : MonoBehaviour {
	public float Fading = 1;
}

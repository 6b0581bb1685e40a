// Stand-in for cInput, the input manager that minimap asks for its "Map" button (a bought
// package, not part of these scripts): buttons are answered from Unity's Input.
using UnityEngine;

public static class cInput {
	public static bool GetButtonUp(string description) => Input.GetButtonUp(description);
}

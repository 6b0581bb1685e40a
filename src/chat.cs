using UnityEngine;

/// <summary>
/// The chat box on the GUIController object. The shop hides it while it is open, and the minimap
/// ignores its button while the player is typing here.
/// </summary>
public class chat : MonoBehaviour
{
	public bool showChat = true;
	public bool isTyping;
}

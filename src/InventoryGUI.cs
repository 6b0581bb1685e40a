using UnityEngine;

/// <summary>
/// The inventory on screen, on the invHolder object, slot by slot: the stack count text and the
/// item shown.
/// </summary>
public class InventoryGUI : MonoBehaviour
{
	public GUIText[] value;
	public string[] items;
}

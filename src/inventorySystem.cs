using UnityEngine;

/// <summary>
/// The player's bag, slot by slot: the item's name ("empty" or "" for none), how many are
/// stacked, and the gold carried.
/// </summary>
public class inventorySystem : MonoBehaviour
{
	public string[] invItem;
	public int[] numberItem;
	public int gp;
}

using UnityEngine;

/// <summary>
/// The player's guild standing; an empty guildName means no guild.
/// </summary>
public class PlayerData : MonoBehaviour
{
	public string guildName = "";
	public string guildRank;
	public bool hasHome;
}

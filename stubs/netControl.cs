// Stand-in for netControl, the connection to the game's server (neither is part of these scripts,
// and the server is not rebuilt): it holds in memory what the scripts send it.
using System.Collections.Generic;
using UnityEngine;

public class netControl : MonoBehaviour {
	public bool isItTaken;
	// Each guild as newGuild was given it: name, ten ranks, rank access, guild type, founder.
	public List<string[]> guilds = new List<string[]>();
	public string home;
	public int itemUpdates;

	public void checkIfIsGuild(string guildName) {
		isItTaken = guilds.Exists(g => g[0] == guildName);
	}

	public void newGuild(string guildName, string rank1, string rank2, string rank3, string rank4, string rank5,
		string rank6, string rank7, string rank8, string rank9, string rank10, string rankAccess, string guildType, string founder) {
		guilds.Add(new[] { guildName, rank1, rank2, rank3, rank4, rank5, rank6, rank7, rank8, rank9, rank10, rankAccess, guildType, founder });
	}

	public void startAssignGuild(string guildName) {
		home = guildName;
	}

	public void updateItems() {
		itemUpdates++;
	}
}

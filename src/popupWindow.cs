using UnityEngine;

/// <summary>
/// A dialog that another script fills and reads by these names (GuildController): it draws
/// itself while on_off is set, and its Yes and No buttons set yes and no.
/// </summary>
public class popupWindow : MonoBehaviour
{
	public string windowName;
	public string textFieldTest;
	public string labelText;
	public bool on;
	public bool on_off;
	public bool label;
	public bool textbox;
	public bool guildExt;
	public bool yes;
	public bool no;
	public bool adminOnly;
	// Set for a PVP guild.
	public bool guildType;
	public string[] Rank = { "Rank1", "Rank2", "Rank3", "Rank4", "Rank5", "Rank6", "Rank7", "Rank8", "Rank9", "Rank10" };

	public void OnGUI()
	{
		if (!on_off)
			return;
		GUI.Label(new Rect(312, 200, 400, 25), windowName);
		if (label)
			GUI.Label(new Rect(312, 225, 400, 40), labelText);
		if (textbox)
			textFieldTest = GUI.TextField(new Rect(312, 265, 400, 25), textFieldTest, 25);
		if (guildExt)
		{
			adminOnly = GUI.Toggle(new Rect(312, 295, 195, 20), adminOnly, "Admin only");
			guildType = GUI.Toggle(new Rect(517, 295, 195, 20), guildType, "PVP");
			for (int i = 0; i < Rank.Length; i++)
				Rank[i] = GUI.TextField(new Rect(312 + 205 * (i % 2), 320 + 25 * (i / 2), 195, 20), Rank[i], 25);
		}
		if (GUI.Button(new Rect(312, 450, 195, 30), "Yes"))
			yes = true;
		if (GUI.Button(new Rect(517, 450, 195, 30), "No"))
			no = true;
	}
}

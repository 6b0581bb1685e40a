/*
 * Runs a two-stage dialog each frame by reading and writing properties, by name, on the
 * popupWindow component of the same object. A player whose guild name has length 1 or less is
 * offered guild creation for 5000 gp. A player with a longer name and no home is offered a home
 * for 100000 gp. Awake fills in the popup's first prompt and finds the GUIController-tagged
 * object, whose netControl component receives every network call. Update reads the popup's yes/no
 * flags and calls doGuildCheck or giveHome, and everythingOff closes the popup.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GuildController : MonoBehaviour
{
	public GameObject player;
	public GameObject GOD;

	public virtual void Awake()
	{
		RuntimeServices.SetProperty( GetComponent("popupWindow"), "windowName", "Guild Creation");
		RuntimeServices.SetProperty( GetComponent("popupWindow"), "textFieldTest", string.Empty);
		RuntimeServices.SetProperty( GetComponent("popupWindow"), "labelText", "Enter the name of your guild.");
		GOD = GameObject.FindWithTag("GUIController");
	}

	public virtual void Update()
	{
		// The cast to object makes this a plain reference test, so a cached player that Unity has
		// destroyed is not replaced.
		if( (object)player == null && GameObject.FindWithTag("Player") != null )
		{
			player = GameObject.FindWithTag("Player");
		}
		// Guild name length picks the stage. For example, "" or "A" gives the creation branch,
		// while "AB" falls through to the home check.
		if( RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( GetComponent("popupWindow"), "on"), true) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", UnityRuntimeServices.GetProperty( UnityRuntimeServices.GetProperty( player.GetComponent("PlayerData"), "guildName"), "length"), 1)) )
		{
			// The creation stage also shows the text box and the guild extension controls, unlike
			// the home stage.
			RuntimeServices.SetProperty( GetComponent("popupWindow"), "on_off", true);
			RuntimeServices.SetProperty( GetComponent("popupWindow"), "label", true);
			RuntimeServices.SetProperty( GetComponent("popupWindow"), "textbox", true);
			RuntimeServices.SetProperty( GetComponent("popupWindow"), "guildExt", true);
			if( RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( GetComponent("popupWindow"), "yes"), true) )
			{
				// The comparison is strictly less than. 4999 gp is refused, while exactly 5000
				// proceeds.
				if( RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", UnityRuntimeServices.GetProperty( player.GetComponent("inventorySystem"), "gp"), 5000)) )
				{
					RuntimeServices.SetProperty( GetComponent("popupWindow"), "labelText", "You don't have enough money to \nstart a guild");
					// everythingOff clears "on", so neither branch runs again until the popup is
					// reopened.
					everythingOff();
				}
				else
				{
					doGuildCheck();
				}
			}
			else
			{
				if( RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( GetComponent("popupWindow"), "no"), true) )
				{
					everythingOff();
					// This runs after everythingOff on purpose, because in the other order
					// everythingOff would reset "yes" to false.
					RuntimeServices.SetProperty( GetComponent("popupWindow"), "yes", true);
				}
			}
		}
		else
		{
			// The home offer needs a guild name longer than 1 and hasHome exactly false.
			if( RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( GetComponent("popupWindow"), "on"), true) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty( UnityRuntimeServices.GetProperty( player.GetComponent("PlayerData"), "guildName"), "length"), 1)) && RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( player.GetComponent("PlayerData"), "hasHome"), false) )
			{
				RuntimeServices.SetProperty( GetComponent("popupWindow"), "labelText", "Would you like to purchase an @home for 100,000GP?");
				RuntimeServices.SetProperty( GetComponent("popupWindow"), "on_off", true);
				RuntimeServices.SetProperty( GetComponent("popupWindow"), "label", true);
				if( RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( GetComponent("popupWindow"), "yes"), true) )
				{
					if( RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", UnityRuntimeServices.GetProperty( player.GetComponent("inventorySystem"), "gp"), 100000)) )
					{
						RuntimeServices.SetProperty( GetComponent("popupWindow"), "labelText", "You don't have enough money to \npurchase a @home.");
						everythingOff();
					}
					else
					{
						// The home is granted before the popup is closed, so "yes" is still true
						// only for this one call.
						giveHome();
						everythingOff();
					}
				}
				else
				{
					if( RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( GetComponent("popupWindow"), "no"), true) )
					{
						everythingOff();
						RuntimeServices.SetProperty( GetComponent("popupWindow"), "yes", true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears every display flag together with "on", "yes" and "no". This closes the popup, and the
	/// same answer is not acted on again next frame.
	/// </summary>
	public virtual void everythingOff()
	{
		RuntimeServices.SetProperty( GetComponent("popupWindow"), "on_off", false);
		RuntimeServices.SetProperty( GetComponent("popupWindow"), "label", false);
		RuntimeServices.SetProperty( GetComponent("popupWindow"), "textbox", false);
		RuntimeServices.SetProperty( GetComponent("popupWindow"), "guildExt", false);
		RuntimeServices.SetProperty( GetComponent("popupWindow"), "on", false);
		RuntimeServices.SetProperty( GetComponent("popupWindow"), "no", false);
		RuntimeServices.SetProperty( GetComponent("popupWindow"), "yes", false);
	}

	public virtual void giveHome()
	{
		// Sends the guild name to netControl, then deducts the price locally. For example, 150000
		// gp leaves 50000.
		UnityRuntimeServices.Invoke( GOD.GetComponent("netControl"), "startAssignGuild", new object[]{ UnityRuntimeServices.GetProperty( player.GetComponent("PlayerData"), "guildName") }, typeof(MonoBehaviour));
		RuntimeServices.SetProperty( player.GetComponent("inventorySystem"), "gp", RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty( player.GetComponent("inventorySystem"), "gp"), 100000));
	}

	public virtual void doGuildCheck()
	{
		// isItTaken is read right after this call returns, so the decision uses whatever value
		// netControl holds at that moment.
		UnityRuntimeServices.Invoke( GOD.GetComponent("netControl"), "checkIfIsGuild", new object[]{ UnityRuntimeServices.GetProperty( GetComponent("popupWindow"), "textFieldTest") }, typeof(MonoBehaviour));
		// Only an explicit false or true is acted on. Any other value does nothing.
		if( RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( GOD.GetComponent("netControl"), "isItTaken"), false) )
		{
			RuntimeServices.SetProperty( player.GetComponent("PlayerData"), "guildName", UnityRuntimeServices.GetProperty( GetComponent("popupWindow"), "textFieldTest"));
			RuntimeServices.SetProperty( player.GetComponent("PlayerData"), "guildRank", "Rank1");
			// The fee comes off locally. For example, 7500 gp leaves 2500.
			RuntimeServices.SetProperty( player.GetComponent("inventorySystem"), "gp", RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty( player.GetComponent("inventorySystem"), "gp"), 5000));
			string rankAccess;
			if( RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( GetComponent("popupWindow"), "adminOnly"), true) )
			{
				rankAccess = "AdminOnly";
			}
			else
			{
				rankAccess = "Everyone";
			}
			string guildType;
			if( RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( GetComponent("popupWindow"), "guildType"), true) )
			{
				guildType = "PVP";
			}
			else
			{
				guildType = "NonPVP";
			}
			UnityRuntimeServices.Invoke( GOD.GetComponent("netControl"), "updateItems", new object[0], typeof(MonoBehaviour));
			// Fourteen slots are packed in a fixed order for newGuild. Index 0 is the guild name,
			// 1 to 10 are popup Rank entries 0 to 9, 11 is the access mode, 12 is the guild type,
			// and 13 is the name of the player's game object.
			object[] guildParams = new object[14];
			guildParams[0] = UnityRuntimeServices.GetProperty( player.GetComponent("PlayerData"), "guildName");
			for( int i = 0; i < 10; i++ )
			{
				guildParams[i + 1] = RuntimeServices.GetSlice( GetComponent("popupWindow"), "Rank", new object[]{ i });
			}
			guildParams[11] = rankAccess;
			guildParams[12] = guildType;
			guildParams[13] = player.GetComponent("PlayerData").name;
			UnityRuntimeServices.Invoke( GOD.GetComponent("netControl"), "newGuild", guildParams, typeof(MonoBehaviour));
			// Unlike everythingOff, this leaves "yes" and "no" unchanged.
			RuntimeServices.SetProperty( GetComponent("popupWindow"), "on_off", false);
			RuntimeServices.SetProperty( GetComponent("popupWindow"), "label", false);
			RuntimeServices.SetProperty( GetComponent("popupWindow"), "textbox", false);
			RuntimeServices.SetProperty( GetComponent("popupWindow"), "on", false);
			RuntimeServices.SetProperty( GetComponent("popupWindow"), "guildExt", false);
		}
		else if( RuntimeServices.EqualityOperator( UnityRuntimeServices.GetProperty( GOD.GetComponent("netControl"), "isItTaken"), true) )
		{
			// Only the label changes. "on" and "yes" stay true, so Update calls doGuildCheck again
			// on the next frame.
			RuntimeServices.SetProperty( GetComponent("popupWindow"), "labelText", "This guild name is taken.");
		}
	}

	public virtual void Main()
	{
	}
}

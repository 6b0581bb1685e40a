/*
 * Draws a nine-slot shop and a guild-creation panel with immediate-mode GUI, scaled from a
 * 1024x768 layout. turnOn and turnOff show or hide the GUIText and GUITexture labels and hide or
 * restore chat on the GUIController object, while the on flag gates the buy buttons in OnGUI. A
 * buy button calls check, which spends the player's gp through inventorySystem, mirrors the slot
 * into InventoryGUI and calls netControl.updateItems. While recruitOn is set, OnGUI starts
 * yieldWhen, which draws the guild name field and Create button and charges 5000 gp for a new
 * guild.
 */
using System;
using System.Collections;
using UnityEngine;

public class shopGUI : MonoBehaviour
{
   public bool recruitOn;
   public GameObject player;
   public string guildName;
   public GameObject invGUI;
   public GameObject GOD;
   public GUIText[] price = new GUIText[9];
   /// <summary>
   /// Cost in gp of each shop slot, read by check and indexed in parallel with items and itemPos.
   /// </summary>
   public int[] localPriceHold = new int[9];
   /// <summary>
   /// Index 0 and 1 double as the guild panel's title and message lines, and
   /// ShutDownGuildBackgrounds resets them to Item and Amount.
   /// </summary>
   public GUIText[] backText = new GUIText[2];
   public GUITexture[] background = new GUITexture[2];
   public GUIText nameI;
   public GUIText rarity;
   public GUIText stat;
   public GUIText valueStat;
   private Matrix4x4 tMatrix;
   private int width = 1024;
   private int height = 768;

   public bool on;
   /// <summary>
   /// Slot names shown as button text; a slot holding "empty" does nothing when clicked.
   /// </summary>
   public string[] items = new string[9];
   /// <summary>
   /// Button rectangles in 1024x768 reference coordinates; the guild panel reuses itemPos[1] and
   /// itemPos[8].
   /// </summary>
   public Rect[] itemPos = new Rect[9];
   public GUIStyle style;


   public void Awake ()
   {
      // Both lookups run once here, so the tagged objects must exist when this component wakes;
      // player is looked up later, when a panel opens.
      GOD = GameObject.FindWithTag("GUIController");
      invGUI = GameObject.FindWithTag("invHolder");
   }

   public void turnOn ()
   {
      // Fetched again each time the shop opens, so check works on the current player object.
      player = GameObject.FindWithTag("Player");
      GOD.GetComponent<chat>().showChat = false;
      on = true;
      for(var x = 0; x < price.Length; x++)
      {
      price[x].enabled = true;
      }
      for(var y = 0; y < background.Length; y++)
      {
      background[y].enabled = true;
      }
      for(var z = 0; z < backText.Length; z++)
      {
      backText[z].enabled = true;
      }
      nameI.enabled = true;
      rarity.enabled = true;
      stat.enabled = true;
      valueStat.enabled = true;
   }

   public void turnOff()
   {
     on = false;
     GOD.GetComponent<chat>().showChat = true;  
      for(var x = 0; x < price.Length; x++)
      {
      price[x].enabled = false;
      }
      for(var y = 0; y < background.Length; y++)
      {
      background[y].enabled = false;
      }
      for(var z = 0; z < backText.Length; z++)
      {
      backText[z].enabled = false;
      }
      nameI.enabled = false;
      rarity.enabled = false;
      stat.enabled = false;
      valueStat.enabled = false;
   }

   /// <summary>
   /// Hides only the guild panel's two text lines and first background and restores their shop
   /// headings; background[1] is left as it is.
   /// </summary>
   public void ShutDownGuildBackgrounds()
   {
      backText[1].enabled = false;
      backText[0].enabled = false;
      background[0].enabled = false;
      backText[1].text = "Amount";
      backText[0].text = "Item";
      GOD.GetComponent<chat>().showChat = true;
   }

   public void OnGUI()
   {
      var mbNewHeight = true;
      if(mbNewHeight)
      {
	      // Scales GUI coordinates by the screen size over 1024x768; on 1920x1080 the factors are
	      // 1.875 and 1.40625, so a rect at x=512 is drawn at x=960.
	      tMatrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1.0f * Screen.width / width, 1.0f * Screen.height / height, 1.0f));
	      GUI.matrix = tMatrix;
	   }
      if( recruitOn == true)
      {
         // StartCoroutine runs yieldWhen at once up to its first yield, so its GUI calls draw
         // inside this OnGUI pass; a new run starts on every OnGUI event while recruitOn stays
         // true.
         StartCoroutine(yieldWhen());
      }

      if( on == true)
      {
         // Each of the nine blocks buys one unit of its slot, and the blocks differ only in the
         // index.
         if(GUI.Button (itemPos[0], items[0],style))
   	     {
   		   if(items[0] != "empty")
   		   {
   			   check(0);
   		   }
   	     }
          if(GUI.Button (itemPos[1], items[1],style))
   	      {
   		   if(items[1] != "empty")
   		   {
   			   check(1);
   		   }
   	      }
           if(GUI.Button (itemPos[2], items[2],style))
   	       {
   		   if(items[2] != "empty")
   		   {
   			   check(2);
   		   }
   	      }
           if(GUI.Button (itemPos[3], items[3],style))
   	       {
   		   if(items[3] != "empty")
   		   {
   			   check(3);
   		   } 
   	      }
	       if(GUI.Button (itemPos[4], items[4],style))
   	       {
   		   if(items[4] != "empty")
   		   {
   			   check(4);
   		   } 
   	      }
           if(GUI.Button (itemPos[5], items[5],style))
   	       {
   		   if(items[5] != "empty")
   		   {
   			   check(5);
   		   } 
   	      }
           if(GUI.Button (itemPos[6], items[6],style))
   	       {
   		   if(items[6] != "empty")
   		   {
   			   check(6);
   		   }
   	      }
       	   if(GUI.Button (itemPos[7], items[7],style))
   	      {
   		   if(items[7] != "empty")
   		   {
   			   check(7);
   		   } 
   	      }
   		   if(GUI.Button (itemPos[8], items[8],style))
   	      {
   		   if(items[8] != "empty")
   		   {
   			   check(8);
   		   }  
   	      }
      }
   }

   /// <summary>
   /// Buys one of items[slot] for localPriceHold[slot] gold. Inventory slots are scanned in
   /// order, and the first one that holds the item with a stack under 1000, or is empty ("empty" or
   /// ""), takes it. An empty slot earlier than an existing stack therefore wins. If no slot
   /// qualifies or gold is short, nothing changes.
   /// </summary>
   public void check(int slot)
   {
         // The inventorySystem component is fetched again on every access; invItem and numberItem
         // are parallel arrays indexed by x.
         for(var x = 0; x < player.GetComponent<inventorySystem>().invItem.Length; x++)
         {
            if(player.GetComponent<inventorySystem>().invItem[x] == items[slot] && player.GetComponent<inventorySystem>().numberItem[x] < 1000 && player.GetComponent<inventorySystem>().gp >= localPriceHold[slot] )
            {
               player.GetComponent<inventorySystem>().numberItem[x] += 1;
               player.GetComponent<inventorySystem>().gp -= localPriceHold[slot];
               // This branch refreshes only the stack label, while the new-slot branch sets the
               // item name in InventoryGUI instead.
               invGUI.GetComponent<InventoryGUI>().value[x].text  = "x" + (player.GetComponent<inventorySystem>().numberItem[x]);
         
               GOD.GetComponent<netControl>().updateItems();
			      break;
            }
            else
            if(player.GetComponent<inventorySystem>().invItem[x] == "empty" && player.GetComponent<inventorySystem>().gp >= localPriceHold[slot]
               || player.GetComponent<inventorySystem>().invItem[x] == "" && player.GetComponent<inventorySystem>().gp >= localPriceHold[slot])
            {
               player.GetComponent<inventorySystem>().invItem[x] = items[slot];
               player.GetComponent<inventorySystem>().gp -= localPriceHold[slot];
               invGUI.GetComponent<InventoryGUI>().items[x] = items[slot];
               GOD.GetComponent<netControl>().updateItems();
			    break;
            }
         }
   }



   public IEnumerator yieldWhen()
	{
		 player = GameObject.FindWithTag("Player");
		 GOD.GetComponent<chat>().showChat = false;
		 backText[0].enabled = true;
		 backText[0].text = "Guild Creation";
		 backText[1].enabled = true;
		 backText[1].text = String.Empty;
		 background[0].enabled = true;
		 // The name field keeps at most 25 characters and reuses the second shop slot rectangle.
		 guildName = GUI.TextField (itemPos[1], guildName, 25);
		 // The Esc input button cancels the panel and clears recruitOn, so OnGUI stops starting
		 // this coroutine.
		 if(Input.GetButton("Esc")) {
				recruitOn = false;
				ShutDownGuildBackgrounds();
		 }
		 if(GUI.Button (itemPos[8], "Create",style))
   	    {
         // Needs a guildless player, a non-empty typed name and at least 5000 gp; for example,
         // 5200 gp leaves 200 after creation.
         if(player.GetComponent<PlayerData>().guildName == String.Empty && guildName != String.Empty && player.GetComponent<inventorySystem>().gp >= 5000)
   		   {
            GOD.GetComponent<netControl>().checkIfIsGuild(guildName);
            if(GOD.GetComponent<netControl>().isItTaken == false)
            {
               // On success the panel closes, the creator gets the rank Omni, and the 5000 gp is
               // deducted before updateItems is called.
               ShutDownGuildBackgrounds();
               player.GetComponent<PlayerData>().guildName = guildName;
               player.GetComponent<PlayerData>().guildRank = "Omni";
               player.GetComponent<inventorySystem>().gp -= 5000;
               GOD.GetComponent<netControl>().updateItems();
				   recruitOn = false;
            }
            else
            if (GOD.GetComponent<netControl>().isItTaken == true)
            {
               backText[1].text = "This guild name is taken.";
            }
   		   }
		 }
       // These two checks run on each pass, whether or not Create was pressed; either one shows
       // its message, waits two seconds, then clears recruitOn and closes the panel.
       if(player.GetComponent<PlayerData>().guildName != String.Empty)
         {
            backText[1].text = "Your already in a guild";
            yield return new WaitForSeconds (2);
            recruitOn = false;
            ShutDownGuildBackgrounds();
         }
        if(player.GetComponent<inventorySystem>().gp < 5000)
         {
            backText[1].text = "You don't have enough money to start a guild";
            yield return new WaitForSeconds (2);
            recruitOn = false;
            ShutDownGuildBackgrounds();
         }
   }
}

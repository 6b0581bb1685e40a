// The host's part, which the engine plays in the game: builds the game's scene from its classes,
// with their public fields set as the inspector would, plays it through Host, and prints what the
// screen shows after each step.
using System;
using System.Collections.Generic;
using UnityEngine;

// Each GUIText made through Text is kept here, so that Show can print the ones that are enabled
// and not empty.
List<GUIText> texts = new List<GUIText>();
GUIText Text(GameObject on, string text, bool shown)
{
	GUIText t = on.AddComponent<GUIText>();
	t.text = text;
	t.enabled = shown;
	texts.Add(t);
	return t;
}

GameObject controller = new GameObject("GUIController") { tag = "GUIController" };
controller.AddComponent<chat>();
controller.AddComponent<netControl>();
controller.AddComponent<WarpingManager>();

GameObject player = new GameObject("Hero") { tag = "Player" };
inventorySystem bag = player.AddComponent<inventorySystem>();
// Show skips slots named "empty" or "", so the bag starts as a single stack, printed as "Potion
// x3".
bag.invItem = new[] { "Potion", "empty", "empty", "empty" };
bag.numberItem = new[] { 3, 0, 0, 0 };
bag.gp = 8000;
PlayerData data = player.AddComponent<PlayerData>();

GameObject holder = new GameObject("Inventory") { tag = "invHolder" };
InventoryGUI inventory = holder.AddComponent<InventoryGUI>();
inventory.items = (string[])bag.invItem.Clone();
inventory.value = new[] { Text(holder, "x3", true), Text(holder, "", true), Text(holder, "", true), Text(holder, "", true) };

GameObject camera = new GameObject("Main Camera", typeof(Camera), typeof(Skybox), typeof(DepthOfField), typeof(SSAOEffect),
	typeof(GlowEffect), typeof(BloomAndFlares), typeof(EdgeBlurEffectNormals)) { tag = "MainCamera" };
CameraControl view = camera.AddComponent<CameraControl>();
view.sbox = new Material { name = "Sunset" };
view.fogOn = true;
view.fogLevel = 0.01f;
view.mypos = new Vector3(0, 0, 5);
// Show reports LightmapSettings.lightmaps.Length. WarpingManager.SetLightMaps fills it with one
// entry per file under Resources/Level1 beside the program, and no such folder gives 0.
view._isLoadingLightmap = true;
view._lightmapName = "Level1";
view.DofSettings = new dofHolder();
view.SsaoSettings = new ssaoHolder();
view.GlowSettings = new glowHolder { setGlow = true, glowIntensity = 1.2f, glowBlurIterations = 2, glowBlurSpread = 0.6f, glowColor = new Color(1, 1, 1, 1) };
view.BloomSettings = new bloomHolder();
view.EdgeSettings = new edgeHolder();

new GameObject("Minimap", typeof(Camera)).AddComponent<minimap>();

GameObject shopkeeper = new GameObject("Shop");
shopGUI shop = shopkeeper.AddComponent<shopGUI>();
shop.items = new[] { "Potion", "Ether", "Sword", "empty", "empty", "empty", "empty", "empty", "empty" };
shop.localPriceHold = new[] { 50, 120, 900, 0, 0, 0, 0, 0, 0 };
for (int i = 0; i < 9; i++)
{
	shop.itemPos[i] = new Rect(300 + 150 * (i % 3), 200 + 60 * (i / 3), 140, 50);
	shop.price[i] = Text(shopkeeper, shop.items[i] == "empty" ? "" : shop.localPriceHold[i] + " gp", false);
}
shop.backText = new[] { Text(shopkeeper, "Item", false), Text(shopkeeper, "Amount", false) };
shop.background = new[] { shopkeeper.AddComponent<GUITexture>(), shopkeeper.AddComponent<GUITexture>() };
shop.background[0].enabled = shop.background[1].enabled = false;
shop.nameI = Text(shopkeeper, "Ether", false);
shop.rarity = Text(shopkeeper, "Common", false);
shop.stat = Text(shopkeeper, "Restores 30 MP", false);
shop.valueStat = Text(shopkeeper, "120 gp", false);
shop.guildName = "";
shop.style = new GUIStyle();

GameObject master = new GameObject("Guild Master");
popupWindow popup = master.AddComponent<popupWindow>();
master.AddComponent<GuildController>();

// Host.Drawn holds only what OnGUI drew in the last frame, so each Show comes after a Host.Frame.
void Show(string step)
{
	List<string> items = new List<string>();
	for (int i = 0; i < bag.invItem.Length; i++)
		if (bag.invItem[i] != "empty" && bag.invItem[i] != "")
			items.Add(bag.invItem[i] + (bag.numberItem[i] > 1 ? " x" + bag.numberItem[i] : ""));
	Console.WriteLine("== " + step);
	Console.WriteLine("  screen: " + string.Join(" | ", Host.Drawn));
	Console.WriteLine("  texts:  " + string.Join(" | ", texts.FindAll(t => t.enabled && t.text != "").ConvertAll(t => t.text)));
	Console.WriteLine($"  player: {bag.gp} gp; items: {string.Join(", ", items)}; guild: {(data.guildName == "" ? "none" : data.guildName + ", rank " + data.guildRank)}");
}

// A click at a point of the 1024x768 screen, counted from its top.
void Click(float x, float y)
{
	// Host.Pointer counts y from the bottom and GUI flips it back. Click(520, 225) sets the
	// pointer to (520, 543), and the controls see y as 225.
	Host.Pointer(x, Screen.height - y);
	// The button-down flag lasts only this one frame, because the frame's end clears it; the
	// release then leaves the button up for later frames.
	Host.Mouse(0, true);
	Host.Frame(0.02f);
	Host.Mouse(0, false);
}

// The first frame calls Awake on every behaviour in the scene and Start on the enabled ones.
for (int i = 0; i < 10; i++)
	Host.Frame(0.02f);
Show($"The level is loaded: {LightmapSettings.lightmaps.Length} lightmap from Level1, the player at {player.transform.position}");

shop.turnOn();
Host.Frame(0.02f);
Show("The shopkeeper opens the shop");

Click(520, 225);
Show("The player clicks the Ether slot");

shop.turnOff();
popup.on = true;
Host.Frame(0.02f);
Show("The shop is closed; the player talks to the guild master");

// Typed text waits in Input.typed until a focused TextField takes it, and each frame's end empties
// it, so it is queued before the click. The click's frame then focuses the popup's text field,
// when it is drawn at (312, 265, 400, 25), and appends the text there.
Host.Type("Dawnguard");
Click(400, 270);
Show("The player types a guild name");

// (400, 460) lies inside the popup's Yes button, at x 312..507 and y 450..480, and a click there
// sets popup.yes. The extra frame runs Update and OnGUI once more after that.
Click(400, 460);
Host.Frame(0.02f);
Show("The player answers Yes");

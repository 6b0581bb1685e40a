/*
 * Runs the game's scripts against one scene that the constructor rebuilds for each test. Tests
 * drive the guild master popup, the shop, the minimap, the camera settings and the cloud fade
 * through Host and Play. Afterwards they read back the bag's slots and gold, PlayerData's guild
 * fields and what netControl recorded: its guilds list, home and itemUpdates count. netControl
 * answers checkIfIsGuild from its guilds list, so adding a row there makes that name taken before
 * a test starts. Shop and GuildMaster build the two menus with fixed layouts that the click
 * coordinates depend on.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's scripts in its scene: the GUIController object (chat, netControl,
/// WarpingManager), the Player (inventorySystem, PlayerData) and the invHolder (InventoryGUI).
/// </summary>
public class GameJobsTests
{
	/// <summary>
	/// Kept as fields so that tests can set chat.isTyping, the gold and the guilds list, then read
	/// back what the scripts wrote.
	/// </summary>
	readonly chat chat;
	readonly netControl net;
	readonly GameObject player;
	readonly inventorySystem bag;
	readonly PlayerData data;
	readonly InventoryGUI inventory;

	public GameJobsTests()
	{
		Host.Clear();
		GameObject controller = new GameObject("GUIController") { tag = "GUIController" };
		chat = controller.AddComponent<chat>();
		net = controller.AddComponent<netControl>();
		controller.AddComponent<WarpingManager>();
		player = new GameObject("player") { tag = "Player" };
		bag = player.AddComponent<inventorySystem>();
		// Slot 0 holds one Potion, slot 1 holds "empty" and slot 2 holds "". The shop tests show a
		// purchase filling the "empty" slot while "" stays as it is.
		bag.invItem = new[] { "Potion", "empty", "" };
		bag.numberItem = new[] { 1, 0, 0 };
		bag.gp = 1000;
		data = player.AddComponent<PlayerData>();
		inventory = new GameObject("inventory") { tag = "invHolder" }.AddComponent<InventoryGUI>();
		// Three value texts, one per bag slot, which the shop tests read for the stack count.
		inventory.value = Parts<GUIText>(3);
		inventory.items = new string[3];
	}

	/// <summary>
	/// Adds count components of T to one new GameObject named after the type; each array entry is a
	/// separate component.
	/// </summary>
	static T[] Parts<T>(int count) where T : Component
	{
		GameObject g = new GameObject(typeof(T).Name);
		return Array.ConvertAll(new T[count], _ => g.AddComponent<T>());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void CameraControlSetsTheSceneAndEachEffectOrItsResetValues(bool set)
	{
		GameObject camera = new GameObject("camera", typeof(Camera), typeof(Skybox), typeof(DepthOfField), typeof(SSAOEffect),
			typeof(GlowEffect), typeof(BloomAndFlares), typeof(EdgeBlurEffectNormals)) { tag = "MainCamera" };
		CameraControl control = camera.AddComponent<CameraControl>();
		control.sbox = new Material { name = "night" };
		control.fogOn = true;
		control.fogLevel = 0.02f;
		control.mypos = new Vector3(1, 2, 3);
		control._isLoadingLightmap = true;
		control._lightmapName = "Level1";
		// With set true, each holder's values are copied onto its effect. With set false, DOF,
		// SSAO and bloom hold the reset values checked below, and glow and edge blur are disabled.
		control.DofSettings = new dofHolder { setDOF = set, focalZEnd = 30, focalFalloff = 2 };
		control.SsaoSettings = new ssaoHolder { setSSAO = set, ssaoRadius = 0.5f, ssaoMinZ = 0.05f };
		control.GlowSettings = new glowHolder { setGlow = set, glowIntensity = 2.5f, glowColor = new Color(1, 0, 0, 1) };
		control.BloomSettings = new bloomHolder { setBloom = set, bloomIntensity = 2, bloomHollyStretchWidth = 4 };
		control.EdgeSettings = new edgeHolder { setEdgeBlurEffectNormals = set, edgeDetSpread = 0.3f, edgeIterations = 5 };

		Host.Frame(0.25f);

		// The scene settings apply either way: fog is on at 0.02, the Player-tagged object moves
		// to mypos, and there is one lightmap whose far texture is LightmapFar-0.
		Assert.True(RenderSettings.fog);
		Assert.Equal(0.02f, RenderSettings.fogDensity);
		Play.Near(new Vector3(1, 2, 3), player.transform.position);
		Assert.Equal("LightmapFar-0", Assert.Single(LightmapSettings.lightmaps).lightmapFar.name);
		DepthOfField dof = camera.GetComponent<DepthOfField>();
		SSAOEffect ssao = camera.GetComponent<SSAOEffect>();
		GlowEffect glow = camera.GetComponent<GlowEffect>();
		BloomAndFlares bloom = camera.GetComponent<BloomAndFlares>();
		EdgeBlurEffectNormals edge = camera.GetComponent<EdgeBlurEffectNormals>();
		Assert.Equal(set ? new object[] { 30f, 2, 0.5f, 0.05f, 2f, 4f } : new object[] { 40f, 1, 0.8f, 0.01f, 0.68f, 2.5f },
			new object[] { dof.focalZEnd, dof.focalFalloff, ssao.m_Radius, ssao.m_MinZ, bloom.bloomIntensity, bloom.hollyStretchWidth });
		Assert.Equal(set, glow.enabled);
		Assert.Equal(set, edge.enabled);
		if (set)
		{
			Assert.Equal(new object[] { 2.5f, new Color(1, 0, 0, 1), 0.3f, 5 }, new object[] { glow.glowIntensity, glow.glowTint, edge.edgeDetectSpread, edge.iterations });
		}

		Skybox sky = camera.GetComponent<Skybox>();
		Assert.Equal(control.sbox, sky.material);
		// The skybox material is put back each frame, so a changed material is replaced by sbox on
		// the next frame.
		sky.material = new Material { name = "day" };
		Host.Frame(0.25f);
		Assert.Equal(control.sbox, sky.material);
	}

	[Fact]
	public void CameraControlWithNoMainCameraStillSetsTheSceneAndLoadsTheLightmap()
	{
		// No MainCamera-tagged object exists here. Two frames must still apply the fog, the player
		// position and the lightmap.
		CameraControl control = new GameObject("settings").AddComponent<CameraControl>();
		control.fogLevel = 0.02f;
		control.mypos = new Vector3(1, 2, 3);
		control._isLoadingLightmap = true;
		control._lightmapName = "Level1";

		Host.Frame(0.25f);
		Host.Frame(0.25f);

		Assert.Equal(0.02f, RenderSettings.fogDensity);
		Play.Near(new Vector3(1, 2, 3), player.transform.position);
		Assert.Equal("LightmapFar-0", Assert.Single(LightmapSettings.lightmaps).lightmapFar.name);
	}

	[Fact]
	public void FadeCloudFadesOutHoldsFadesInOrLogsThatItHasNoCloud()
	{
		GameObject g = new GameObject("cloud");
		CS_Cloud cloud = g.AddComponent<CS_Cloud>();
		FadeCloud fade = g.AddComponent<FadeCloud>();
		fade.duration = 2;
		fade.waitDuration = 1;

		// With duration 2 and wait 1, Fading reads 0.75 at 1 s, 0 at 2.5 s and still 0 at 3.25 s,
		// then rises to 0.25 by 4 s.
		Play.For(1);
		Assert.Equal(0.75f, cloud.Fading);
		Play.For(1.5f);
		Assert.Equal(0, cloud.Fading);
		Play.For(0.75f);
		Assert.Equal(0, cloud.Fading);
		Play.For(0.75f);
		Assert.Equal(0.25f, cloud.Fading);

		new GameObject("bare").AddComponent<FadeCloud>();
		Assert.Contains("FadeCloud script is not in a GameObject that contains a CS_Cloud!", Play.Logged(() => Host.Frame(0.25f)));
	}

	/// <summary>
	/// Puts popupWindow and GuildController on one object and runs a frame. It then opens the popup
	/// and runs another frame, so the popup's controls are drawn before the test clicks.
	/// </summary>
	popupWindow GuildMaster()
	{
		GameObject master = new GameObject("guild master");
		popupWindow popup = master.AddComponent<popupWindow>();
		master.AddComponent<GuildController>();
		Host.Frame(0.25f);
		popup.on = true;
		Host.Frame(0.25f);
		return popup;
	}

	// The popup's own controls, in GUI space.
	static void ClickYes() => Play.Click(400, 460);
	static void ClickNo() => Play.Click(600, 460);

	[Fact]
	public void GuildMasterCreatesTheGuildThatThePlayerNamesAndAnswersYesTo()
	{
		// 6000 gold covers the 5000 that creation takes, which leaves 1000.
		bag.gp = 6000;
		popupWindow popup = GuildMaster();
		Assert.Equal(new[] { "Guild Creation", "Enter the name of your guild.", "", "Admin only", "PVP" }, Host.Drawn.GetRange(0, 5));
		Assert.Equal(new[] { "Rank10", "Yes", "No" }, Host.Drawn.GetRange(Host.Drawn.Count - 3, 3));

		Host.Type("Knights");
		// After the name is typed, clicks land at (400,270), (400,300) and (600,300). The guild is
		// then saved with AdminOnly as its access and PVP as its type.
		Play.Click(400, 270);
		Play.Click(400, 300);
		Play.Click(600, 300);
		ClickYes();
		Host.Frame(0.25f);

		Assert.Equal("Knights", data.guildName);
		Assert.Equal("Rank1", data.guildRank);
		Assert.Equal(1000, bag.gp);
		// netControl keeps the fourteen values that newGuild got: the name, Rank1 to Rank10, the
		// access, the type and the founder, which is the player object's name.
		Assert.Equal(new[] { "Knights", "Rank1", "Rank2", "Rank3", "Rank4", "Rank5", "Rank6", "Rank7", "Rank8", "Rank9", "Rank10", "AdminOnly", "PVP", "player" },
			Assert.Single(net.guilds));
		Assert.Equal(1, net.itemUpdates);
		Assert.False(popup.on || popup.on_off);
	}

	[Fact]
	public void GuildMasterTurnsDownATakenNameShortGoldAndNo()
	{
		// A one-element row is enough here, since checkIfIsGuild compares only element 0.
		net.guilds.Add(new[] { "Knights" });
		bag.gp = 6000;
		popupWindow popup = GuildMaster();
		Host.Type("Knights");
		Play.Click(400, 270);
		ClickYes();
		Host.Frame(0.25f);
		Assert.Contains("This guild name is taken.", Host.Drawn);
		Assert.True(popup.on);

		// 4999 is one short of 5000. The next frame sets the refusal and closes the popup without
		// charging.
		bag.gp = 4999;
		Host.Frame(0.25f);
		Assert.Equal("You don't have enough money to \nstart a guild", popup.labelText);
		Assert.False(popup.on || popup.on_off);

		popup.on = true;
		Host.Frame(0.25f);
		// No closes the popup and leaves the name, the gold and the guild list as they were.
		ClickNo();
		Host.Frame(0.25f);
		Assert.False(popup.on || popup.on_off);
		Assert.Equal("", data.guildName);
		Assert.Equal(4999, bag.gp);
		Assert.Single(net.guilds);
	}

	[Fact]
	public void GuildMasterSellsAGuildItsHomeForWhoCanPay()
	{
		data.guildName = "Knights";
		// With a guild name set, the popup offers a home for 100,000 instead. Yes turns 150000
		// into 50000 and sets netControl's home to the guild name.
		bag.gp = 150000;
		popupWindow popup = GuildMaster();
		Assert.Contains("Would you like to purchase an @home for 100,000GP?", Host.Drawn);
		ClickYes();
		Host.Frame(0.25f);
		Assert.Equal("Knights", net.home);
		Assert.Equal(50000, bag.gp);
		Assert.False(popup.on);

		// With 50000 left, a second Yes shows the refusal and neither sets a home nor charges.
		net.home = null;
		popup.on = true;
		Host.Frame(0.25f);
		ClickYes();
		Host.Frame(0.25f);
		Assert.Equal("You don't have enough money to \npurchase a @home.", popup.labelText);
		Assert.Null(net.home);
		Assert.Equal(50000, bag.gp);
	}

	[Fact]
	public void MinimapFollowsThePlayerAndTheMapButtonTogglesItUnlessChatIsTyping()
	{
		player.transform.position = new Vector3(3, 5, 7);
		GameObject g = new GameObject("minimap", typeof(Camera));
		Camera camera = g.GetComponent<Camera>();
		g.AddComponent<minimap>();
		Play.For(0.5f);
		// The camera follows the player 11 units above, from y 5 to y 16. It covers the top-right
		// fifth of the screen and starts disabled.
		Play.Near(new Vector3(3, 16, 7), g.transform.position);
		Assert.Equal(0.8f, camera.rect.x);
		Assert.Equal(0.8f, camera.rect.y);
		Assert.False(camera.enabled);

		// The button is released on a later frame because cInput.GetButtonUp answers from
		// Input.GetButtonUp, which is true on the release frame.
		Action pressMap = () => { Host.Button("Map", true); Host.Frame(0.25f); Host.Button("Map", false); Host.Frame(0.25f); };
		pressMap();
		Assert.True(camera.enabled);
		// While chat.isTyping is set, the press is ignored and the map stays on.
		chat.isTyping = true;
		pressMap();
		Assert.True(camera.enabled);
		chat.isTyping = false;
		pressMap();
		Assert.False(camera.enabled);
	}

	shopGUI Shop()
	{
		shopGUI shop = new GameObject("shop").AddComponent<shopGUI>();
		shop.price = Parts<GUIText>(9);
		shop.backText = Parts<GUIText>(2);
		shop.background = Parts<GUITexture>(2);
		GUIText[] info = Parts<GUIText>(4);
		shop.nameI = info[0];
		shop.rarity = info[1];
		shop.stat = info[2];
		shop.valueStat = info[3];
		shop.guildName = "";
		shop.style = new GUIStyle();
		shop.items = new[] { "Potion", "Sword", "empty", "empty", "empty", "empty", "empty", "empty", "empty" };
		shop.localPriceHold = new[] { 50, 300, 0, 0, 0, 0, 0, 0, 0 };
		// Slots are laid out three by three: slot i spans 80 by 40 from (100 + 90*(i%3), 100 +
		// 50*(i/3)). So (110,110) is slot 0, (200,110) is slot 1 and (290,110) is slot 2.
		for (int i = 0; i < 9; i++)
			shop.itemPos[i] = new Rect(100 + 90 * (i % 3), 100 + 50 * (i / 3), 80, 40);
		Host.Frame(0.25f);
		return shop;
	}

	[Fact]
	public void ShopSellsIntoAStackOrTheFirstEmptySlotForWhoCanPay()
	{
		shopGUI shop = Shop();
		// Opening the shop hides chat and shows the prices, the name text and the second
		// background; turnOff at the end reverses each of these.
		shop.turnOn();
		Assert.False(chat.showChat);
		Assert.True(Array.TrueForAll(shop.price, p => p.enabled) && shop.nameI.enabled && shop.background[1].enabled);

		// Buying the 50 gold Potion adds to the stack of one in slot 0. The 300 gold Sword goes to
		// slot 1, the first "empty" slot. That leaves 1000 - 50 - 300 = 650, with one item update
		// for each purchase.
		Play.Click(110, 110);
		Assert.Equal(new[] { 2, 0, 0 }, bag.numberItem);
		Assert.Equal("x2", inventory.value[0].text);
		Play.Click(200, 110);
		Assert.Equal(new[] { "Potion", "Sword", "" }, bag.invItem);
		Assert.Equal("Sword", inventory.items[1]);
		Assert.Equal(650, bag.gp);
		Assert.Equal(2, net.itemUpdates);

		// An "empty" slot sells nothing, nor does a slot that the gold can't pay for.
		Play.Click(290, 110);
		// 40 gold can't pay for the 50 gold Potion.
		bag.gp = 40;
		Play.Click(110, 110);
		Assert.Equal(new[] { "Potion", "Sword", "" }, bag.invItem);
		Assert.Equal(new[] { 2, 0, 0 }, bag.numberItem);
		Assert.Equal(40, bag.gp);
		Assert.Equal(2, net.itemUpdates);

		shop.turnOff();
		Assert.True(chat.showChat);
		Assert.False(Array.Exists(shop.price, p => p.enabled) || shop.nameI.enabled || shop.background[1].enabled);
	}

	[Fact]
	public void ShopCreatesAGuildUnderAFreeNameOfUpTo25Characters()
	{
		bag.gp = 6000;
		shopGUI shop = Shop();
		shop.recruitOn = true;
		Host.Frame(0.25f);
		Assert.Equal("Guild Creation", shop.backText[0].text);
		Assert.Equal(new[] { "", "Create" }, Host.Drawn);

		// The typed name is cut to 25 characters, "The Knights of the Round ", trailing space
		// included. The click at (290,210) falls inside itemPos[8]'s rectangle.
		Host.Type("The Knights of the Round Table");
		Play.Click(200, 110);
		Play.Click(290, 210);

		Assert.Equal("The Knights of the Round ", data.guildName);
		Assert.Equal("Omni", data.guildRank);
		Assert.Equal(1000, bag.gp);
		Assert.False(shop.recruitOn);
	}

	[Fact]
	public void ShopTurnsDownAnEmptyOrTakenNameAndShortGoldAndClosesOnEsc()
	{
		net.guilds.Add(new[] { "Knights" });
		bag.gp = 6000;
		shopGUI shop = Shop();
		shop.recruitOn = true;
		// Clicking at (290,210) with no name typed leaves the message empty and sends no item
		// update.
		Play.Click(290, 210);
		Assert.Equal("", shop.backText[1].text);
		Assert.Equal(0, net.itemUpdates);
		Host.Type("Knights");
		Play.Click(200, 110);
		Play.Click(290, 210);
		Assert.Equal("This guild name is taken.", shop.backText[1].text);
		Assert.Equal("", data.guildName);

		// Esc closes the creation panel and hides its heading text.
		Host.Button("Esc", true);
		Host.Frame(0.25f);
		Host.Button("Esc", false);
		Assert.False(shop.recruitOn || shop.backText[0].enabled);

		// With 4999 gold the shortage message shows. The panel is still open at 1.75 s and closed
		// by 2 s, with no gold taken.
		bag.gp = 4999;
		shop.recruitOn = true;
		Host.Frame(0.25f);
		Assert.Equal("You don't have enough money to start a guild", shop.backText[1].text);
		Play.For(1.75f);
		Assert.True(shop.recruitOn);
		Play.For(0.25f);
		Assert.False(shop.recruitOn || shop.backText[0].enabled);
		Assert.Equal(4999, bag.gp);
	}
}

/*
 * Runs engine-only scripts in a scene that is stepped frame by frame. Each test builds GameObjects
 * carrying the script under test. It advances time with Host.Frame or Play.For, then checks
 * transforms, animation state, materials, drawn GUI text or the log. Host also sets input: axes,
 * buttons, mouse buttons, keys, pointer position and the hovered object. Play.Click, Play.Near and
 * Play.Logged cover clicking, comparing vectors and capturing the log. Animated and Clip build
 * Animation components from named clips of a set length, for the animation tests to share.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The scripts that need only the engine, each in a scene as the player runs it.
/// </summary>
public class EngineJobsTests
{
	/// <summary>
	/// xUnit makes a new instance of the class for every test, so Host.Clear here runs once before
	/// each test.
	/// </summary>
	public EngineJobsTests()
	{
		Host.Clear();
	}

	/// <summary>
	/// Registers each clip under its own name, which is the name that the later IsPlaying checks
	/// look up.
	/// </summary>
	static Animation Animated(GameObject g, params AnimationClip[] clips)
	{
		Animation animation = g.AddComponent<Animation>();
		foreach (AnimationClip clip in clips)
			animation.AddClip(clip, clip.name);
		return animation;
	}

	/// <summary>
	/// Only the name and the length are set; the length is what the timing checks below are written
	/// against.
	/// </summary>
	static AnimationClip Clip(string name, float length)
	{
		return new AnimationClip { name = name, length = length };
	}

	[Fact]
	public void DeadTimeRemovesTheObjectAfterItsTime()
	{
		DeadTime dead = new GameObject("spark").AddComponent<DeadTime>();
		dead.deadTime = 1;

		// With deadTime 1, the object still exists at 0.75 s and is gone by 1.25 s. Unity's bool
		// conversion of a destroyed object is false.
		Play.For(0.75f);
		Assert.True(dead.gameObject);
		Play.For(0.5f);
		Assert.False(dead.gameObject);
	}

	[Fact]
	public void AnimSequencePlayerPlaysEachClipForItsLengthThenWraps()
	{
		AnimationClip walk = Clip("walk", 1), wave = Clip("wave", 0.5f);
		GameObject g = new GameObject("dragon");
		Animation animation = Animated(g, walk, wave);
		g.AddComponent<Dra_AnimSequencePlayer>().anims = new[] { walk, wave };

		// walk lasts 1 s and wave 0.5 s. walk is checked at 0.25 s, wave at 1.75 s, and walk again
		// at 2.75 s, after the list has wrapped.
		Host.Frame(0.25f);
		Assert.True(animation.IsPlaying("walk"));
		Play.For(1.5f);
		Assert.True(animation.IsPlaying("wave"));
		Play.For(1);
		Assert.True(animation.IsPlaying("walk"));
	}

	[Fact]
	public void EffectOnAnimSpawnsOneCopyAtHereEachTimeTheClipPlays()
	{
		AnimationClip attack = Clip("attack", 1);
		GameObject spark = new GameObject("spark") { tag = "Effect" };
		Host.Prefab(spark);
		GameObject g = new GameObject("dragon");
		GameObject hand = new GameObject("hand");
		hand.transform.position = new Vector3(1, 2, 3);
		Animated(g, attack);
		g.AddComponent<Dra_AnimSequencePlayer>().anims = new[] { attack };
		Dra_EffectOnAnim effect = g.AddComponent<Dra_EffectOnAnim>();
		effect.onThisAnim = attack;
		effect.thisEffect = spark;
		effect.here = hand;

		Play.For(1);
		// Only the copy carries the Effect tag, so FindWithTag returns the copy and not the prefab
		// source.
		GameObject copy = GameObject.FindWithTag("Effect");
		Assert.Equal(hand.transform, copy.transform.parent);
		Play.Near(hand.transform.position, copy.transform.position);
		// GetComponentsInChildren counts hand itself. So 2 transforms means one copy after the
		// first 1 s play of attack, and 3 means a second copy after the next play.
		Assert.Equal(2, hand.GetComponentsInChildren<Transform>().Length);
		Play.For(1);
		Assert.Equal(3, hand.GetComponentsInChildren<Transform>().Length);
	}

	[Fact]
	public void RandomAnimPlayerPicksAgainAfterEachClip()
	{
		AnimationClip roar = Clip("roar", 0.5f), bite = Clip("bite", 0.5f);
		GameObject g = new GameObject("dragon");
		Animation animation = Animated(g, roar, bite);
		g.AddComponent<Dra_RandomAnimPlayer>().anims = new[] { roar, bite };

		bool roared = false, bit = false;
		// 120 frames of 0.25 s cover 30 s, about sixty plays of the 0.5 s clips. Both clips must
		// be seen, but never both at once.
		for (int i = 0; i < 120; i++)
		{
			Host.Frame(0.25f);
			Assert.False(animation.IsPlaying("roar") && animation.IsPlaying("bite"));
			roared |= animation.IsPlaying("roar");
			bit |= animation.IsPlaying("bite");
		}
		Assert.True(roared && bit);
	}

	[Fact]
	public void RotateThisTurnsOnItsOwnAxesOrTheWorlds()
	{
		Dra_rotateThis own = new GameObject("own").AddComponent<Dra_rotateThis>();
		Dra_rotateThis world = new GameObject("world").AddComponent<Dra_rotateThis>();
		world.local = false;
		// A yaw of 90 points both objects along +X, so world X is their forward axis while their
		// own X is sideways.
		own.transform.rotation = world.transform.rotation = Quaternion.Euler(0, 90, 0);

		Play.For(1);

		// 90 degrees a second about X: on its own axes it pitches down, on the world's it rolls.
		Play.Near(new Vector3(0, -1, 0), own.transform.forward);
		// Forward lies on the world X axis and stays put. right starts at (0,0,-1) and turns 90
		// degrees up to (0,1,0).
		Play.Near(new Vector3(1, 0, 0), world.transform.forward);
		Play.Near(new Vector3(0, 1, 0), world.transform.right);
	}

	[Fact]
	public void RotateMasterTurnsAtItsDegreesPerSecond()
	{
		rotateMaster master = new GameObject("master").AddComponent<rotateMaster>();
		master.y = 90;

		Play.For(1);

		// At 90 degrees a second about Y, one second turns forward from +Z to +X.
		Play.Near(new Vector3(1, 0, 0), master.transform.forward);
	}

	[Fact]
	public void FloatyCameraTurnsAndMovesOnlyWhileFire1IsHeld()
	{
		FloatyCamera fly = new GameObject("camera").AddComponent<FloatyCamera>();
		Host.Axis("Mouse X", 6);
		Host.Axis("Mouse Y", 10);
		Host.Axis("Vertical", 1);
		Host.Axis("Horizontal", 1);

		// Without Fire1 held, the frame leaves the camera at the origin, whatever the axes read.
		Host.Frame(0.25f);
		Play.Near(Vector3.zero, fly.transform.position);

		Host.Button("Fire1", true);
		Host.Frame(0.25f);
		// Turned 90 to the right and pitched up 150, clamped to 90: it looks straight up.
		Assert.Equal(90, fly.rotationY);
		Play.Near(new Vector3(0, 1, 0), fly.transform.forward);
		// Mouse X of 6 gives 90 and Mouse Y of 10 gives 150, fifteen per unit. Vertical and
		// Horizontal of 1 then move 15 along forward, which now points up, and 15 along right,
		// which points to -Z after the 90 degree turn.
		Play.Near(new Vector3(0, 15, -15), fly.transform.position);
	}

	[Fact]
	public void MarkDrawsItsTextureOrLogsThatItHasNone()
	{
		Mark mark = new GameObject("mark").AddComponent<Mark>();
		// The log is captured over one frame with no texture assigned, and nothing may be drawn in
		// that frame.
		string log = Play.Logged(() => Host.Frame(0.25f));
		Assert.Contains("Assign a Texture in the inspector.", log);
		Assert.Empty(Host.Drawn);

		mark.aTexture = new Texture2D { name = "icon" };
		Host.Frame(0.25f);
		Assert.Equal(new[] { "icon" }, Host.Drawn);
	}

	[Fact]
	public void SampleSceneGuiSpawnsAnEffectPerButtonAndShowsTheHoveredTooltip()
	{
		SampleSceneGUI panel = new GameObject("panel").AddComponent<SampleSceneGUI>();
		GameObject[] effects = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			effects[i] = new GameObject("blood" + i) { tag = "Effect" + i };
			Host.Prefab(effects[i]);
		}
		panel.effect01 = effects[0];
		panel.effect02 = effects[1];
		panel.effect03 = effects[2];
		panel.effect04 = effects[3];
		panel.effect05 = effects[4];
		panel.effect06 = effects[5];
		panel.effect07 = effects[6];

		// Between the first two buttons: nothing.
		Play.Click(35, 50);
		Assert.Null(GameObject.FindWithTag("Effect0"));
		Assert.Null(GameObject.FindWithTag("Effect1"));

		Play.Click(45, 50);
		// The click at (45,50) hits the second button, whose effect appears at (0, 2.1, 0). The
		// first drawn string is the panel's label, and the last is the hovered button's tooltip.
		Play.Near(new Vector3(0, 2.1f, 0), GameObject.FindWithTag("Effect1").transform.position);
		Assert.Equal("FT_BloodEffect_Vol01", Host.Drawn[0]);
		Assert.Equal("Blood_FallDown", Host.Drawn[^1]);
	}

	[Fact]
	public void ShowFpsShowsTheRateEachSecondAndRemovesItsTextWhenDisabled()
	{
		ShowFps fps = new GameObject("fps").AddComponent<ShowFps>();
		// 64 frames a second, exact in binary: the second report reads 64 frames in one second.
		Play.For(2.5f, 1 / 64f);
		// The GUIText is read by reflection from the private instance field named gui.
		GUIText text = (GUIText)typeof(ShowFps).GetField("gui", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fps);
		Assert.Equal("FPS Display", text.name);
		// 64 frames in 1 s give 64.00 FPS, and 1000/64 = 15.625 ms prints to one decimal as
		// 15.6ms.
		Assert.Equal("15.6ms 64.00FPS", text.text);

		fps.enabled = false;
		// Disabling the component must destroy its text, so Unity's null check on text turns
		// false.
		Assert.False(text);
	}

	[Fact]
	public void StopCamClicksStopAndPlayTheCameraAnimation()
	{
		Animation flight = Animated(new GameObject("camera"), Clip("flight", 100));
		flight.Play();
		GameObject button = new GameObject("button");
		button.AddComponent<StopCAM>().camAnim = flight;
		Host.Hover(button);

		Play.Click(0, 0);
		// The first click stops the playing 100 s flight clip, and the second starts it again.
		Assert.False(flight.IsPlaying("flight"));
		Play.Click(0, 0);
		Assert.True(flight.IsPlaying("flight"));
	}

	[Fact]
	public void VisibleBgClicksHideAndShowTheBackgroundWithItsChildren()
	{
		GameObject bg = new GameObject("BG"), hill = new GameObject("hill");
		hill.transform.parent = bg.transform;
		GameObject button = new GameObject("button");
		button.AddComponent<VisibleBG>().BG = bg;
		Host.Hover(button);

		Play.Click(0, 0);
		// activeSelf reads each object's own flag, so hill has to be switched off itself, not only
		// hidden through bg.
		Assert.False(bg.activeSelf || hill.activeSelf);
		Play.Click(0, 0);
		Assert.True(bg.activeSelf && hill.activeSelf);
	}

	[Fact]
	public void ZoomInEasesTowardTheFieldOfViewThatRightClicksPick()
	{
		GameObject g = new GameObject("camera", typeof(Camera));
		g.AddComponent<Zoom_in>();
		Camera camera = g.GetComponent<Camera>();

		Play.For(0.1f, 0.05f);
		// Two 0.05 s frames must move the field of view only part way, strictly inside 40.1 to
		// 59.9. After 3 s it must be within 0.01 of 40, and once the right button is down it
		// settles at 22.
		Assert.InRange(camera.fieldOfView, 40.1f, 59.9f);
		Play.For(3);
		Assert.Equal(40, camera.fieldOfView, 0.01f);

		Host.Mouse(1, true);
		Play.For(3);
		Assert.Equal(22, camera.fieldOfView, 0.01f);
	}

	[Fact]
	public void RenderSelectShowsOneModelAtATimeWrappingAndPlaysTheSound()
	{
		GameObject viewer = new GameObject("viewer");
		MeshRenderer[] models = { viewer.AddComponent<MeshRenderer>(), viewer.AddComponent<MeshRenderer>(), viewer.AddComponent<MeshRenderer>() };
		viewer.AddComponent<renderSelect>().meshRendererList = models;
		AudioSource sound = viewer.AddComponent<AudioSource>();
		viewer.AddComponent<branchSound>().ad = sound;

		Host.Frame(0.25f);
		// Of the three models, only the first starts enabled, and no sound plays yet.
		Assert.Equal(new[] { true, false, false }, Array.ConvertAll(models, m => m.enabled));
		Assert.False(sound.isPlaying);

		Host.Key(KeyCode.LeftArrow);
		Host.Frame(0.25f);
		// LeftArrow from index 0 wraps to index 2 and plays the sound. The two RightArrow presses
		// then step 2, 0, 1.
		Assert.Equal(new[] { false, false, true }, Array.ConvertAll(models, m => m.enabled));
		Assert.True(sound.isPlaying);

		Host.Key(KeyCode.RightArrow);
		Host.Frame(0.25f);
		Host.Key(KeyCode.RightArrow);
		Host.Frame(0.25f);
		Assert.Equal(new[] { false, true, false }, Array.ConvertAll(models, m => m.enabled));
	}

	[Fact]
	public void CameraViewObjectOrbitsWhenDraggedOutsideItsGuiAndKeepsItsHeight()
	{
		GameObject gui = new GameObject("gui"), button = new GameObject("button", typeof(GUITexture));
		button.transform.parent = gui.transform;
		button.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
		cameraViewObject view = new GameObject("camera").AddComponent<cameraViewObject>();
		view.guiObject = gui;
		view.transform.position = new Vector3(0, 2, -10);

		// Dragging over the GUI texture does nothing.
		Host.Pointer(50, 50);
		Host.Axis("Mouse X", 4);
		Host.Axis("Mouse Y", -100);
		Host.Mouse(0, true);
		Host.Frame(0.05f);
		Play.Near(new Vector3(0, 2, -10), view.transform.position);

		// (500,500) lies outside the button's 100 by 100 pixel inset, so this frame's drag orbits
		// the camera. Its height becomes 5, x moves off 0, and forward points at (0,1,0).
		Host.Pointer(500, 500);
		Host.Frame(0.05f);
		Vector3 dragged = view.transform.position;
		Assert.Equal(5, dragged.y);
		Assert.NotEqual(0, dragged.x, 1);
		Vector3 look = new Vector3(0, 1, 0) - dragged;
		// The expected forward is look divided by its own length.
		Play.Near(look * (1 / MathF.Sqrt(look.x * look.x + look.y * look.y + look.z * look.z)), view.transform.forward);

		// After release the camera keeps moving for a while. Within 3 s it has stopped, and one
		// more frame moves it no further.
		Host.Mouse(0, false);
		Host.Frame(0.05f);
		Vector3 coasting = view.transform.position;
		Assert.NotEqual(dragged, coasting);
		Play.For(3, 0.05f);
		Vector3 stopped = view.transform.position;
		Host.Frame(0.05f);
		Play.Near(stopped, view.transform.position);
	}

	[Fact]
	public void GruntyGrowsAStagePerChangeValueThenChangesItsSkin()
	{
		GameObject pet = new GameObject("pet");
		grunty g = pet.AddComponent<grunty>();
		// There are five scales with change values 1 to 5, and six skins. Two feeds of 1 reach
		// stage 2 with scale grunties[2]. Five feeds reach stage 4 and put the sixth skin,
		// gruntyTypes[5], on gruntyMat.
		g.grunties = new[] { new Vector3(0.2f, 0.2f, 0.2f), new Vector3(0.4f, 0.4f, 0.4f), new Vector3(0.6f, 0.6f, 0.6f), new Vector3(0.8f, 0.8f, 0.8f), new Vector3(1, 1, 1) };
		g.changeValues = new[] { 1, 2, 3, 4, 5 };
		g.gruntyTypes = new Texture[6];
		for (int i = 0; i < 6; i++)
			g.gruntyTypes[i] = new Texture2D { name = "skin" + i };
		g.gruntyMat = new Material();
		Host.Frame(0.25f);
		Play.Near(g.grunties[0], pet.transform.localScale);

		g.feed(1);
		g.feed(1);
		Assert.Equal(2, g.gruntyNum);
		Play.Near(g.grunties[2], pet.transform.localScale);

		g.feed(1);
		g.feed(1);
		g.feed(1);
		Assert.Equal(4, g.gruntyNum);
		Assert.Equal(g.gruntyTypes[5], g.gruntyMat.mainTexture);
	}

	[Fact]
	public void HLightsTheHoveredObjectRestoresItAfterLeavingAndLogsClicks()
	{
		GameObject box = new GameObject("box");
		Material material = new Material { color = new Color(0.2f, 0.3f, 0.4f, 1) };
		box.AddComponent<MeshRenderer>().material = material;
		box.AddComponent<h>();
		Host.Frame(0.25f);

		Host.Hover(box);
		string log = Play.Logged(() => Play.Click(0, 0));
		Assert.Equal(new Color(1.5f, 1.5f, 1.5f, 1), material.color);
		Assert.Contains("Clicked Object = box", log);

		Host.Hover(null);
		Play.For(0.1f, 0.05f);
		Assert.Equal(1.5f, material.color.r);
		Host.Frame(0.05f);
		Assert.Equal(new Color(0.2f, 0.3f, 0.4f, 1), material.color);
	}

	[Fact]
	public void Mipmap2SetsTheBiasOnEachMaterialsMainAndBumpTextures()
	{
		Material[] materials = { new Material(), new Material() };
		foreach (Material m in materials)
		{
			m.mainTexture = new Texture2D();
			m.SetTexture("_BumpMap", new Texture2D());
		}
		GameObject g = new GameObject("rock");
		g.AddComponent<MeshRenderer>().sharedMaterials = materials;
		g.AddComponent<mipmap2>();

		// One frame must set both the main and the _BumpMap texture of every shared material to a
		// bias of -1.5.
		Host.Frame(0.25f);

		foreach (Material m in materials)
		{
			Assert.Equal(-1.5f, m.mainTexture.mipMapBias);
			Assert.Equal(-1.5f, m.GetTexture("_BumpMap").mipMapBias);
		}
	}

	[Fact]
	public void SpinTurnsWhileDraggedAndSlowsToAStop()
	{
		spin s = new GameObject("model").AddComponent<spin>();
		Host.Axis("Mouse X", 2);
		Host.Mouse(0, true);
		// Half a second of dragging with Mouse X at 2 must turn the model. After release it keeps
		// turning, and by 3 s it has stopped to within 0.01 degrees a frame.
		Play.For(0.5f, 0.05f);
		float turned = s.transform.rotation.eulerAngles.y;
		Assert.NotEqual(0, turned, 1);

		Host.Mouse(0, false);
		Play.For(3, 0.05f);
		float settled = s.transform.rotation.eulerAngles.y;
		Assert.NotEqual(turned, settled, 1);
		Host.Frame(0.05f);
		Assert.Equal(settled, s.transform.rotation.eulerAngles.y, 0.01f);
	}

	[Fact]
	public void TScrollsTheMainTextureWithTime()
	{
		GameObject water = new GameObject("water");
		Material material = new Material();
		water.AddComponent<MeshRenderer>().material = material;
		water.AddComponent<t>();

		Play.For(4);

		Assert.Equal(2, material.mainTextureOffset.x, 0.001f);
	}

	[Fact]
	public void WarpCircleSpinsAndSinksToItsFloorThenIsGone()
	{
		warpCircle circle = new GameObject("warp").AddComponent<warpCircle>();
		circle.y = 90;

		// With y at 90 the circle turns and sinks. After 0.1 s it sits between 0.01 and 0.076
		// below 0, and by 1.1 s it rests between 0.0761 and 0.2 below. It stays there through the
		// next second and is destroyed by 3.1 s.
		Play.For(0.1f, 0.05f);
		Assert.InRange(circle.transform.position.y, -0.076f, -0.01f);
		Assert.NotEqual(Vector3.forward, circle.transform.forward);
		Play.For(1, 0.05f);
		float floor = circle.transform.position.y;
		Assert.InRange(floor, -0.2f, -0.0761f);
		Play.For(1);
		Assert.Equal(floor, circle.transform.position.y);
		Play.For(1);
		Assert.False(circle.gameObject);
	}
}

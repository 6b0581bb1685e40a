// The host side of the engine stand-in, not Unity API: it plays the part of the Unity player,
// running the scene frame by frame and feeding it input. The example and the tests drive scenes
// through it.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host {
	internal static readonly List<GameObject> objects = new List<GameObject>();
	static readonly List<Routine> routines = new List<Routine>();
	static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
	static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();
	static GameObject hovered, lastHovered;
	static int frame;
	internal static double now;
	// Time sums drift by float error; a wait is over within this much of its end.
	const double Tiny = 1e-5;

	/// <summary>
	/// What OnGUI drew in the last frame, in order: control texts and texture names.
	/// </summary>
	public static List<string> Drawn { get; } = new List<string>();

	class Routine {
		public MonoBehaviour owner;
		public IEnumerator body;
		public int frame;
		public double wake;
	}

	public static void Frame(float deltaTime) {
		frame++;
		now += deltaTime;
		Time.deltaTime = deltaTime;
		foreach (MonoBehaviour b in Behaviours())
			if (!b.awoken)
				Wake(b);
		foreach (MonoBehaviour b in Behaviours())
			if (b.enabled && !b.started) {
				b.started = true;
				Send(b, "Start");
			}
		if (lastHovered != hovered && lastHovered)
			SendAll(lastHovered, "OnMouseExit");
		lastHovered = hovered;
		if (hovered) {
			SendAll(hovered, "OnMouseOver");
			if (Input.GetMouseButtonDown(0))
				SendAll(hovered, "OnMouseDown");
		}
		foreach (MonoBehaviour b in Behaviours())
			if (b.enabled)
				Send(b, "Update");
		foreach (Routine r in routines.ToArray())
			if (r.owner.destroyed || r.frame < frame && now + Tiny >= r.wake && !Step(r))
				routines.Remove(r);
		foreach (GameObject g in Scene())
			foreach (Component c in g.components.ToArray())
				if (c is Animation a && a.enabled)
					a.Advance(deltaTime);
		Drawn.Clear();
		GUI.tooltip = "";
		foreach (MonoBehaviour b in Behaviours())
			if (b.enabled) {
				GUI.matrix = Matrix4x4.identity;
				Send(b, "OnGUI");
			}
		foreach (var d in doomed.ToArray())
			if (now + Tiny >= d.due) {
				doomed.Remove(d);
				if (d.obj)
					d.obj.Remove();
			}
		Input.EndFrame();
	}

	public static void Axis(string name, float value) {
		Input.axes[name] = value;
	}

	public static void Button(string name, bool held) {
		if (held)
			Input.buttons.Add(name);
		else if (Input.buttons.Remove(name))
			Input.buttonsUp.Add(name);
	}

	public static void Key(KeyCode key) {
		Input.keysDown.Add(key);
	}

	public static void Mouse(int button, bool held) {
		if (held && !Input.mouse[button])
			Input.mouseDown[button] = true;
		Input.mouse[button] = held;
	}

	// Screen pixels from the bottom left, as Input.mousePosition.
	public static void Pointer(float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
	}

	public static void Type(string text) {
		Input.typed += text;
	}

	public static void Hover(GameObject target) {
		hovered = target;
	}

	// Keeps an object out of the scene, as a prefab asset is; Instantiate's copies are in it.
	public static void Prefab(GameObject original) {
		original.prefab = true;
		foreach (Transform child in original.transform.children)
			Prefab(child.gameObject);
	}

	public static void Clear() {
		foreach (GameObject g in objects.ToArray())
			g.Remove();
		routines.Clear();
		doomed.Clear();
		Drawn.Clear();
		hovered = lastHovered = null;
		frame = 0;
		now = 0;
		Time.deltaTime = 0;
		Input.EndFrame();
		Input.axes.Clear();
		Input.buttons.Clear();
		System.Array.Clear(Input.mouse);
		Input.mousePosition = Vector3.zero;
		GUI.focus = null;
		GUI.skin = null;
		RenderSettings.fog = false;
		RenderSettings.fogDensity = 0;
		LightmapSettings.lightmaps = new LightmapData[0];
	}

	internal static GameObject[] Scene() => objects.FindAll(g => !g.prefab && g.activeInHierarchy).ToArray();

	static List<MonoBehaviour> Behaviours() {
		List<MonoBehaviour> found = new List<MonoBehaviour>();
		foreach (GameObject g in Scene())
			foreach (Component c in g.components)
				if (c is MonoBehaviour b)
					found.Add(b);
		return found;
	}

	// Calls a message by name; one that returns IEnumerator runs as a coroutine.
	internal static void Send(MonoBehaviour b, string message) {
		if (b.destroyed)
			return;
		System.Type type = b.GetType();
		if (!messages.TryGetValue((type, message), out MethodInfo m))
			messages[(type, message)] = m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes);
		if (m != null && m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator routine)
			Run(b, routine);
	}

	static void SendAll(GameObject g, string message) {
		foreach (Component c in g.components.ToArray())
			if (c is MonoBehaviour b && b.enabled)
				Send(b, message);
	}

	internal static void Wake(MonoBehaviour b) {
		b.awoken = true;
		Send(b, "Awake");
		if (b.enabled)
			Send(b, "OnEnable");
	}

	// Runs at once to the first yield.
	internal static void Run(MonoBehaviour owner, IEnumerator body) {
		Routine r = new Routine { owner = owner, body = body };
		if (Step(r))
			routines.Add(r);
	}

	static bool Step(Routine r) {
		if (!r.body.MoveNext())
			return false;
		r.frame = frame;
		r.wake = r.body.Current is WaitForSeconds w ? now + w.seconds : 0;
		return true;
	}

	internal static void DestroyLater(Object obj, float t) {
		doomed.Add((obj, now + t));
	}
}

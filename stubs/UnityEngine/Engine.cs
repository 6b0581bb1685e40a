// Stand-in for Unity's engine (UnityEngine): time, input, logging and the built-in components
// that the scripts use (camera, renderers, GUI elements, animation, sound, lightmaps). No
// rendering happens; each keeps the values that the scripts set and read.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime => deltaTime;
		public static float time => (float)Host.now;
		public static float realtimeSinceStartup => (float)Host.now;
	}

	public static class Screen {
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
	}

	public static class Application {
		public static bool isPlaying => true;
	}

	/// <summary>
	/// The console: Log goes to standard output, LogError to standard error.
	/// </summary>
	public static class Debug {
		public static void Log(object message, Object context) {
			Console.WriteLine(message + " " + context.name);
		}

		public static void LogError(object message) {
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>
	/// What the host fed in (Host.Axis, Button, Key, Mouse, Pointer, Type).
	/// </summary>
	public static class Input {
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> buttons = new HashSet<string>(), buttonsUp = new HashSet<string>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly bool[] mouse = new bool[3], mouseDown = new bool[3];
		internal static string typed = "";

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
		public static bool GetButtonUp(string buttonName) => buttonsUp.Contains(buttonName);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetMouseButton(int button) => mouse[button];
		public static bool GetMouseButtonDown(int button) => mouseDown[button];

		internal static void EndFrame() {
			buttonsUp.Clear();
			keysDown.Clear();
			Array.Clear(mouseDown);
			typed = "";
		}
	}

	public enum HideFlags { None, HideAndDontSave }

	public enum Space { World, Self }

	public enum KeyCode { None, LeftArrow, RightArrow }

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class ExecuteInEditMode : Attribute {
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main {
			get {
				foreach (GameObject g in Host.Scene())
					if (g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled)
						return c;
				return null;
			}
		}
	}

	public class Skybox : Behaviour {
		public Material material;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];

		public Material material {
			get => sharedMaterials.Length > 0 ? sharedMaterials[0] : null;
			set => sharedMaterials = new[] { value };
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class Material : Object {
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 mainTextureOffset;

		public Texture mainTexture {
			get => GetTexture("_MainTex");
			set => SetTexture("_MainTex", value);
		}

		public Texture GetTexture(string propertyName) => textures.TryGetValue(propertyName, out Texture t) ? t : null;

		public void SetTexture(string propertyName, Texture value) {
			textures[propertyName] = value;
		}
	}

	public class Texture : Object {
		public float mipMapBias;
	}

	public class Texture2D : Texture {
	}

	public class GUIText : Behaviour {
		public string text;
		public Vector2 pixelOffset;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	/// <summary>
	/// Plays one clip at a time; a clip stops once its time passes its length. A clip played in a
	/// frame is shown at its start in that frame and advances from the next.
	/// </summary>
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public AnimationClip clip;
		string playing;
		float playTime;
		bool fresh;

		public void AddClip(AnimationClip clip, string newName) {
			clips[newName] = clip;
			if (this.clip == null)
				this.clip = clip;
		}

		public bool Play() => Play(clip.name);

		public bool Play(string animation) {
			if (!clips.ContainsKey(animation))
				return false;
			playing = animation;
			playTime = 0;
			fresh = true;
			return true;
		}

		public void Stop() {
			playing = null;
		}

		public bool IsPlaying(string name) => name != null && playing == name;

		internal void Advance(float deltaTime) {
			if (fresh)
				fresh = false;
			else if (playing != null && (playTime += deltaTime) > clips[playing].length)
				playing = null;
		}
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}
	}

	public static class RenderSettings {
		public static bool fog;
		public static float fogDensity;
	}

	/// <summary>
	/// Assets kept under a Resources folder, here the one copied beside the program; each file
	/// loads as a texture named after it, in name order.
	/// </summary>
	public static class Resources {
		public static Object[] LoadAll(string path, Type systemTypeInstance) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (!systemTypeInstance.IsAssignableFrom(typeof(Texture2D)) || !Directory.Exists(folder))
				return new Object[0];
			string[] files = Directory.GetFiles(folder);
			Array.Sort(files, StringComparer.Ordinal);
			return Array.ConvertAll(files, f => (Object)new Texture2D { name = Path.GetFileNameWithoutExtension(f) });
		}
	}

	public static class LightmapSettings {
		public static LightmapData[] lightmaps = new LightmapData[0];
	}

	public class LightmapData {
		public Texture2D lightmapFar;
	}
}

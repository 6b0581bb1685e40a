// Stand-in for Unity's engine (UnityEngine), which cannot run here: objects, game objects,
// components and transforms, with only the members that the scripts call. Host.cs runs the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in Unity, a destroyed object equals null and is false as a bool.
		public static bool operator ==(Object a, Object b) {
			bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
			return aGone || bGone ? aGone == bGone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Copies a GameObject with its components' field values and its children into the scene;
		/// the copy's scripts are awake at once.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be passed here, since the cast throws for anything else. Unity
			// also accepts a component, clones that component's object and returns the copy's
			// component.
			GameObject copy = Clone((GameObject)original, original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour b in copy.GetComponentsInChildren<MonoBehaviour>())
				Host.Wake(b);
			return copy;
		}

		static GameObject Clone(GameObject original, string name) {
			GameObject copy = new GameObject(name);
			copy.tag = original.tag;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			// All instance fields are copied, private ones too, where Unity copies only serialized
			// ones. References to objects inside the copied hierarchy still point at the
			// original's, where Unity points them at the copies.
			foreach (Component c in original.components) {
				if (c is Transform)
					continue;
				Component n = copy.AddComponent(c.GetType());
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					if (t != typeof(MonoBehaviour))
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							object value = f.GetValue(c);
							f.SetValue(n, value is Array a ? a.Clone() : value);
						}
			}
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, child.name).transform.parent = copy.transform;
			return copy;
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t) {
			Host.DestroyLater(obj, t);
		}

		public static void DestroyImmediate(Object obj) {
			obj.Remove();
		}

		// The stand-in plays one scene and never unloads it, so every object is kept anyway.
		public static void DontDestroyOnLoad(Object target) {
		}

		internal virtual void Remove() {
			destroyed = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		public string tag = "Untagged";
		public HideFlags hideFlags;
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = AddComponent<Transform>();
			foreach (Type t in components)
				AddComponent(t);
			Host.objects.Add(this);
		}

		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// A tag that no object has gives null here, whereas Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Array.Find(Host.Scene(), g => g.tag == tag);

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity.
		/// </summary>
		public void SetActiveRecursively(bool state) {
			activeSelf = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public T GetComponent<T>() {
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public T[] GetComponentsInChildren<T>() {
			List<T> found = new List<T>();
			if (activeSelf) {
				foreach (Component c in components)
					if (c is T t)
						found.Add(t);
				foreach (Transform child in transform.children)
					found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>
		/// The new component is not awoken here: Awake and OnEnable wait for the next Host.Frame,
		/// whereas Unity calls them inside AddComponent on an active object.
		/// </summary>
		internal Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// No OnDisable or OnDestroy is sent here, unlike Unity.
		/// </summary>
		internal override void Remove() {
			base.Remove();
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Remove();
			foreach (Component c in components)
				c.destroyed = true;
			transform.parent = null;
			Host.objects.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get => on;
			set {
				if (on == value)
					return;
				on = value;
				if (this is MonoBehaviour b && b.awoken)
					Host.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) {
			Host.Run(this, routine);
		}
	}

	/// <summary>
	/// Holds world position and rotation; children follow their parent for activation and
	/// lookups, not for movement.
	/// </summary>
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Quaternion localRotation {
			get => parent == null ? rotation : Quaternion.Inverse(parent.rotation) * rotation;
			set => rotation = parent == null ? value : parent.rotation * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulers) {
			Rotate(eulers, Space.Self);
		}

		public void Rotate(Vector3 eulers, Space relativeTo) {
			Quaternion turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		// With the world's up as up, looking at a point is a pitch and a yaw.
		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler(pitch * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		public void Translate(float x, float y, float z) {
			position = position + rotation * new Vector3(x, y, z);
		}
	}
}

// Stand-in for the game engine, not the engine itself: objects, components, behaviours and transforms,
// written from what src/ calls, so that the game's scripts run here (see ../shared/engine.md).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string own_name;
		public virtual string name { get { return own_name; } set { own_name = value; } }

		static bool dead(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (dead(a) || dead(b)) return dead(a) && dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !dead(o); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Player.destroy(obj); }
		public static void DontDestroyOnLoad(Object target) {
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.root.keep_on_load = true;
		}
		/// <summary>
		/// Only a GameObject can be cloned here, and a Component argument fails the cast; Unity
		/// clones the component's object and returns the copy of that component.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject g = (GameObject)original;
			return Instantiate(original, g.transform.position, g.transform.rotation);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = ((GameObject)original).clone(null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Player.awake(clone);
			return clone;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool is_prefab, keep_on_load;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		internal GameObject root { get { return transform.parent == null ? this : transform.parent.gameObject.root; } }
		internal bool in_scene { get { return !destroyed && !root.is_prefab; } }

		public T AddComponent<T>() where T : Component, new() { return (T)add(typeof(T)); }
		internal Component add(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Player.behaviours.Add((MonoBehaviour)c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (!c.destroyed && c is T) return (T)c;
			return null;
		}
		public Component GetComponent(string type) {
			foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}
		public T GetComponentInChildren<T>() where T : Component {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children) if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public static GameObject Find(string name) {
			string[] path = name.Split(new char[] { '/' }, 2);
			foreach (GameObject g in Player.objects.ToArray()) {
				if (!g.in_scene || g.name != path[0]) continue;
				if (path.Length == 1) return g;
				Transform t = g.transform.Find(path[1]);
				if (t != null) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) {
			foreach (GameObject g in Player.objects.ToArray()) if (g.in_scene && g.tag == tag) return g;
			return null;
		}
		/// <summary>
		/// A message that no behaviour handles is dropped silently, unlike Unity, whose default
		/// RequireReceiver option logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Player.send((MonoBehaviour)c, methodName, value);
		}

		internal GameObject clone(Transform parent) {
			GameObject g = new GameObject(name);
			g.layer = layer;
			g.tag = tag;
			g.transform.parent = parent;
			g.transform.localPosition = transform.localPosition;
			g.transform.rotation = transform.rotation;
			g.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (c is Transform || c.destroyed) continue;
				Component copy = g.add(c.GetType());
				// Only public instance fields are copied, and references still point at the
				// originals; Unity also copies serialized private fields and points references
				// inside the cloned hierarchy at the copies.
				foreach (var field in c.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)) {
					object value = field.GetValue(c);
					field.SetValue(copy, value is Array ? ((Array)value).Clone() : value);
				}
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.clone(g.transform);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Light light { get { return gameObject.light; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
		public static void print(object message) { Debug.Log(message); }
	}

	public enum Space { Self }

	public class Transform : Component {
		Transform parent_;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// World position is the parent's position plus localPosition and ignores the parent's
		/// rotation and scale, and rotation is not inherited either; Unity applies both to
		/// children.
		/// </summary>
		public Vector3 position {
			get { return parent_ == null ? localPosition : parent_.position + localPosition; }
			set { localPosition = parent_ == null ? value : value - parent_.position; }
		}
		public Transform parent {
			get { return parent_; }
			set {
				Vector3 world = position;
				if (parent_ != null) parent_.children.Remove(this);
				parent_ = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
		public void Rotate(Vector3 eulerAngles, Space relativeTo) { rotation = rotation * Quaternion.Euler(eulerAngles); }

		public Transform Find(string name) {
			string[] path = name.Split(new char[] { '/' }, 2);
			foreach (Transform child in children) {
				if (child.destroyed || child.name != path[0]) continue;
				Transform t = path.Length == 1 ? child : child.Find(path[1]);
				if (t != null) return t;
			}
			return null;
		}
		public Transform FindChild(string name) { return Find(name); }
	}
}

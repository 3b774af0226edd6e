// Stand-in for the game engine, not the engine itself: the host part, what the engine does around the
// scripts (scenes, frames, messages, destroying, the physics step and input from the host), written for
// the example and the tests (see ../shared/engine.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Player {
		// The host's scene list: builds a level's objects in code.
		public static Action<int> Scenes;
		// The addresses Application.OpenURL was given, oldest first.
		public static List<string> Urls = new List<string>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static int pending_level = -1, frame_count;
		static List<Object> doomed = new List<Object>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Reset() {
			foreach (GameObject g in objects.ToArray()) kill(g);
			behaviours.Clear();
			doomed.Clear();
			contacts.Clear();
			Urls.Clear();
			pending_level = -1;
			Application.loadedLevel = 0;
			Time.time = Time.deltaTime = Time.timeSinceLevelLoad = 0;
			Time.timeScale = 1;
			Screen.SetResolution(960, 640, true);
			Input.host_mouse = Input.host_tilt = Vector3.zero;
			Input.host_held = false;
			Input.host_keys.Clear();
			Input.host_touches = new TouchPhase[0];
			Input.take();
			Input.take();
		}

		// A GameObject kept out of the scene, an asset for script fields.
		public static GameObject Prefab(string name) {
			GameObject g = new GameObject(name);
			g.is_prefab = true;
			return g;
		}

		public static void Mouse(float x, float y, bool held) {
			Input.host_mouse = new Vector3(x, y, 0);
			Input.host_held = held;
		}
		public static void Key(KeyCode key, bool held) {
			if (held) Input.host_keys.Add(key); else Input.host_keys.Remove(key);
		}
		public static void Tilt(Vector3 acceleration) { Input.host_tilt = acceleration; }
		public static void Touch(params TouchPhase[] phases) { Input.host_touches = phases; }

		public static void Load(int level) {
			pending_level = -1;
			foreach (GameObject g in objects.ToArray())
				if (g.in_scene && !g.root.keep_on_load) kill(g);
			sweep();
			Application.loadedLevel = level;
			Time.timeSinceLevelLoad = 0;
			if (Scenes != null) Scenes(level);
			foreach (GameObject g in objects.ToArray()) awake(g);
			sweep();
			Console.WriteLine("level " + level + " loaded");
		}

		public static void Frame() {
			frame_count++;
			Input.take();
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			List<MonoBehaviour> fresh;
			while ((fresh = behaviours.Where(b => !b.started && b.gameObject.in_scene).ToList()).Count > 0) {
				foreach (MonoBehaviour b in fresh) awake(b.gameObject);
				foreach (MonoBehaviour b in fresh) {
					b.started = true;
					send(b, "Start", null);
				}
				sweep();
			}
			if (Time.timeScale > 0) {
				broadcast("FixedUpdate");
				step(Time.deltaTime);
				sweep();
			}
			broadcast("Update");
			broadcast("OnGUI");
			if (pending_level >= 0) Load(pending_level);
		}

		static void broadcast(string message) {
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && !b.destroyed && b.gameObject.in_scene) send(b, message, null);
			sweep();
		}

		// Awake on each behaviour of the object and its children that has not had it.
		internal static void awake(GameObject g) {
			if (!g.in_scene) return;
			foreach (Component c in g.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.awoken) continue;
				b.awoken = true;
				send(b, "Awake", null);
			}
			foreach (Transform child in g.transform.children.ToArray()) awake(child.gameObject);
		}

		// Calls a message method by name, at any access level.
		internal static void send(MonoBehaviour b, string name, object arg) {
			Type type = b.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m)) {
				m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name);
				methods[(type, name)] = m;
			}
			if (m == null) return;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
			m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void destroy(Object obj) {
			if ((object)obj != null && !obj.destroyed) doomed.Add(obj);
		}
		// Objects destroyed during a phase leave the scene at its end.
		static void sweep() {
			while (doomed.Count > 0) {
				Object[] now = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in now) kill(o);
			}
		}
		static void kill(Object obj) {
			obj.destroyed = true;
			GameObject g = obj as GameObject;
			if ((object)g == null) {
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c);
				return;
			}
			foreach (Transform child in g.transform.children.ToArray()) kill(child.gameObject);
			foreach (Component c in g.components.ToArray()) kill(c);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			objects.Remove(g);
		}

		internal static IEnumerable<Collider> colliders() {
			foreach (GameObject g in objects.ToArray())
				if (g.in_scene)
					foreach (Component c in g.components.ToArray())
						if (c is Collider) yield return (Collider)c;
		}
		internal static Vector3 box_min(Collider c) { return c.transform.position - half(c); }
		internal static Vector3 box_max(Collider c) { return c.transform.position + half(c); }
		static Vector3 half(Collider c) {
			Vector3 s = c.transform.localScale;
			return new Vector3(Math.Abs(c.size.x * s.x), Math.Abs(c.size.y * s.y), Math.Abs(c.size.z * s.z)) / 2;
		}

		// Moves the bodies, tells each pair of overlapping colliders, then pushes moving bodies out of what
		// holds still.
		static void step(float dt) {
			Vector3 gravity = new Vector3(0, -9.81f, 0);
			foreach (GameObject g in objects.ToArray()) {
				Rigidbody r = g.in_scene ? g.rigidbody : null;
				if (r == null) continue;
				if (moving(r)) {
					r.velocity = r.velocity + (r.force / r.mass + (r.useGravity ? gravity : Vector3.zero)) * dt;
					r.velocity = r.velocity * (1 / (1 + r.drag * dt));
					r.position = r.position + r.velocity * dt;
				}
				r.force = Vector3.zero;
			}
			Collider[] all = colliders().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (is_pair(all[i], all[j]) && overlap(all[i], all[j])) now.Add((all[i], all[j]));
			foreach (var pair in now) tell(pair, contacts.Contains(pair) ? "Stay" : "Enter");
			foreach (var pair in contacts)
				if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) tell(pair, "Exit");
			contacts = now;
			foreach (var p in now) {
				push_out(p.Item1, p.Item2);
				push_out(p.Item2, p.Item1);
			}
		}
		// The body a collider belongs to: on its own object or on the nearest parent that has one.
		static Rigidbody body(Collider c) {
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.gameObject.rigidbody != null) return t.gameObject.rigidbody;
			return null;
		}
		static bool moving(Rigidbody r) { return r != null && !r.isKinematic && r.constraints != RigidbodyConstraints.FreezeAll; }
		// Trigger pairs need a body, collision pairs a moving one; two colliders of one body are never a pair.
		static bool is_pair(Collider a, Collider b) {
			Rigidbody p = body(a), q = body(b);
			return p != q && (a.isTrigger || b.isTrigger || moving(p) || moving(q));
		}
		// A moving body's solid collider in a solid collider of scenery or of a body that holds still goes
		// out along the axis of least overlap and stops moving into it.
		static void push_out(Collider a, Collider b) {
			Rigidbody r = body(a);
			if (!moving(r) || moving(body(b)) || a.isTrigger || b.isTrigger || !overlap(a, b)) return;
			Vector3 down = box_min(b) - box_max(a), up = box_max(b) - box_min(a);
			Vector3[] moves = { new Vector3(down.x, 0, 0), new Vector3(up.x, 0, 0), new Vector3(0, down.y, 0),
				new Vector3(0, up.y, 0), new Vector3(0, 0, down.z), new Vector3(0, 0, up.z) };
			Vector3 move = moves.OrderBy(m => Math.Abs(m.x + m.y + m.z)).First(), v = r.velocity;
			r.position = r.position + move;
			r.velocity = new Vector3(move.x * v.x < 0 ? 0 : v.x, move.y * v.y < 0 ? 0 : v.y, move.z * v.z < 0 ? 0 : v.z);
		}
		static bool overlap(Collider a, Collider b) {
			Vector3 a0 = box_min(a), a1 = box_max(a), b0 = box_min(b), b1 = box_max(b);
			return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
		}
		static void tell((Collider, Collider) pair, string phase) {
			Collider a = pair.Item1, b = pair.Item2;
			if (a.destroyed || b.destroyed) return;
			if (a.isTrigger || b.isTrigger) {
				a.gameObject.SendMessage("OnTrigger" + phase, b);
				b.gameObject.SendMessage("OnTrigger" + phase, a);
			} else {
				a.gameObject.SendMessage("OnCollision" + phase, new Collision { gameObject = b.gameObject, transform = b.transform });
				b.gameObject.SendMessage("OnCollision" + phase, new Collision { gameObject = a.gameObject, transform = a.transform });
			}
		}
	}
}

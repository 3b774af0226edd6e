// Stand-in for the game engine, not the engine itself: time, screen, input, GUI, physics queries and the
// application services that src/ calls (see ../shared/engine.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine.UI {
}

namespace UnityEngine {
	public enum SystemLanguage { Chinese, English }

	public static class Application {
		public static int loadedLevel { get; internal set; }
		// Where saved data goes; the host may point it elsewhere.
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
		/// <summary>
		/// Any language but Chinese is reported as English, while Unity names many more languages.
		/// </summary>
		public static SystemLanguage systemLanguage {
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English; }
		}
		public static void LoadLevel(int index) { Player.pending_level = index; }
		public static void OpenURL(string url) {
			Console.WriteLine("open URL " + url);
			Player.Urls.Add(url);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;
		/// <summary>
		/// The fullscreen argument is ignored.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public enum KeyCode { LeftArrow, RightArrow, Escape }
	public enum TouchPhase { Began }

	public struct Touch {
		public TouchPhase phase;
	}

	// Takes the state the host set at the start of each frame; Down and Up mean changed since the last frame.
	public static class Input {
		internal static Vector3 host_mouse, host_tilt;
		internal static bool host_held;
		internal static HashSet<KeyCode> host_keys = new HashSet<KeyCode>();
		internal static TouchPhase[] host_touches = new TouchPhase[0];
		static bool held, held_before;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keys_before = new HashSet<KeyCode>();
		static TouchPhase[] touches = new TouchPhase[0];

		internal static void take() {
			held_before = held;
			held = host_held;
			if (held && !held_before) GUI.pressed = null;
			keys_before = keys;
			keys = new HashSet<KeyCode>(host_keys);
			touches = host_touches;
			mousePosition = host_mouse;
			acceleration = host_tilt;
		}
		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; private set; }
		/// <summary>
		/// Only button 0 is tracked, so the other buttons always read false, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !held_before; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && held_before; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keys_before.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { Touch t; t.phase = touches[index]; return t; }
	}

	public enum ScaleMode { StretchToFill }

	// Draws nothing. A press goes to the first button drawn in the press frame whose rect holds the pointer;
	// that button, known by its rect, is pressed in the frame mouse button 0 is released inside it.
	public static class GUI {
		internal static Rect? pressed;
		public static bool Button(Rect position, Texture image, GUIStyle style) {
			Vector3 p = Input.mousePosition;
			bool inside = position.Contains(new Vector2(p.x, Screen.height - p.y));
			if (inside && pressed == null && Input.GetMouseButtonDown(0)) pressed = position;
			return inside && Input.GetMouseButtonUp(0) && pressed.Equals(position);
		}
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, ~(1 << 2)); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			bool found = false;
			foreach (Collider c in Player.colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = enter(ray, c);
				if (t >= 0 && t <= nearest) {
					nearest = t;
					found = true;
					hitInfo.point = ray.origin + ray.direction * t;
					hitInfo.transform = c.transform;
				}
			}
			return found;
		}

		// Where the ray enters the collider's box, or -1.
		static float enter(Ray ray, Collider c) {
			// Boxes stay axis-aligned whatever the object's rotation, unlike Unity, whose
			// colliders turn with their transform.
			Vector3 min = Player.box_min(c), max = Player.box_max(c);
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0) {
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
					continue;
				}
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far && near >= 0 ? near : -1;
		}
	}
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What the host does for the tests: a clean start, scene objects built in code, frames, taps.
static class Make {
	// Player.Reset, saved data in a new folder, the game's statics as at the program's start.
	public static void fresh() {
		Player.Reset();
		Player.Scenes = null;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game_tests", Guid.NewGuid().ToString());
		highscore.load_game_data();
		goal.stage = 1;
		goal.starts = 0;
		goal.stage_time = 0;
		goal.run = true;
		goal.success = false;
		ball.ball_in_fire = ball.ball_in_frost = ball.ball_in_goal = OutRange.is_out = false;
		shop.shop_start_page = 0;
	}

	public static GameObject obj(string name, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}
	public static GameObject child(GameObject parent, string name, float x = 0, float y = 0) {
		GameObject g = obj(name, parent.transform.position.x + x, parent.transform.position.y + y, parent.transform.position.z);
		g.transform.parent = parent.transform;
		return g;
	}

	// An object the pointer or the physics step can hit: a box collider, on a layer.
	public static GameObject box(string name, float x, float y, int layer = 0, float size = 2) {
		GameObject g = obj(name, x, y);
		g.layer = layer;
		g.AddComponent<Collider>().size = new Vector3(size, size, 1);
		return g;
	}
	public static Camera camera(float size = 15) {
		GameObject g = obj("Main Camera", 0, 0, -10);
		g.tag = "MainCamera";
		g.AddComponent<AudioSource>();
		Camera c = g.AddComponent<Camera>();
		c.orthographicSize = size;
		return c;
	}

	public static void frames(int n) {
		for (int i = 0; i < n; i++) Player.Frame();
	}
	// The pointer in pixels, origin bottom left: pressed for one frame, released the next.
	public static void press(float x, float y) {
		Player.Mouse(x, y, true);
		Player.Frame();
	}
	public static void release(float x, float y) {
		Player.Mouse(x, y, false);
		Player.Frame();
	}
	public static void tap(float x, float y) {
		press(x, y);
		release(x, y);
	}
	public static Vector3 screen(GameObject g) { return Camera.main.WorldToScreenPoint(g.transform.position); }
	public static void press(GameObject g) { press(screen(g).x, screen(g).y); }
	public static void release(GameObject g) { release(screen(g).x, screen(g).y); }
	public static void tap(GameObject g) { tap(screen(g).x, screen(g).y); }
	// A GUI button at a point of the GUI's own coordinates (origin top left).
	public static void tap_gui(float x, float y) { tap(x, Screen.height - y); }
}

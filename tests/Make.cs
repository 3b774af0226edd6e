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

	public static void frames(int n) {
		for (int i = 0; i < n; i++) Player.Frame();
	}
}

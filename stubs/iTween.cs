// Stand-in for the iTween tween library, not the library itself: the calls that src/ makes, written from
// its callers. Each call puts a tween on the object that, after its delay, moves its position or scale
// linearly from where it then stands to the target over the given time, then removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	bool scale, stopped, running;
	Vector3 from, to;
	bool[] keep = new bool[3];
	float time, delay, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time) { add(target, false, position, new bool[3], time, 0); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { add(target, true, scale, new bool[3], time, 0); }
	// A coordinate left out keeps its value.
	public static void ScaleTo(GameObject target, Hashtable args) {
		string[] axes = { "x", "y", "z" };
		float[] value = new float[3];
		bool[] keep = new bool[3];
		for (int i = 0; i < 3; i++) {
			keep[i] = !args.ContainsKey(axes[i]);
			if (!keep[i]) value[i] = Convert.ToSingle(args[axes[i]]);
		}
		add(target, true, new Vector3(value[0], value[1], value[2]), keep, number(args, "time"), number(args, "delay"));
	}
	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}
	public static void Stop(GameObject target) {
		foreach (Component c in target.components.ToArray()) {
			iTween tween = c as iTween;
			if (tween == null) continue;
			tween.stopped = true;
			Destroy(tween);
		}
	}

	static float number(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0; }
	static void add(GameObject target, bool scale, Vector3 to, bool[] keep, float time, float delay) {
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.to = to;
		tween.keep = keep;
		tween.time = time;
		tween.delay = delay;
	}

	Vector3 value { get { return scale ? transform.localScale : transform.position; } }

	void Update () {
		if (stopped) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running) {
			running = true;
			from = value;
			if (keep[0]) to.x = from.x;
			if (keep[1]) to.y = from.y;
			if (keep[2]) to.z = from.z;
		}
		float part = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
		Vector3 now = from + (to - from) * part;
		if (scale) transform.localScale = now; else transform.position = now;
		if (part >= 1) {
			stopped = true;
			Destroy(this);
		}
	}
}

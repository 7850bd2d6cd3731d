// Working replacement for the iTween tweening library (not iTween itself): the calls and keys that
// the game passes. Each tween is a component on the tweened object that moves, scales or colours
// it over "time" after "delay", then sends "oncomplete" (with "oncompleteparams") to
// "oncompletetarget", the tweened object by default. Easing is linear whatever "easeType" says.
// A new tween of the same kind on an object takes over from the one already there.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	string kind;
	Hashtable args;
	Vector3 goal;
	Color goalColor;
	Vector3 start;
	Color startColor;
	float startTime;
	bool begun;
	bool stopped;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Vector3 position = target.transform.position;
		Launch(target, "move", args, new Vector3(Number(args, "x", position.x), Number(args, "y", position.y), position.z), false);
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, "scale", args, (Vector3)args["scale"], false);
	}

	public static void ScaleFrom(GameObject target, Hashtable args) {
		Launch(target, "scale", args, (Vector3)args["scale"], true);
	}

	public static void FadeTo(GameObject target, Hashtable args) {
		LaunchColor(target, args, WithAlpha(target, args), false);
	}

	public static void FadeFrom(GameObject target, Hashtable args) {
		LaunchColor(target, args, WithAlpha(target, args), true);
	}

	public static void ColorTo(GameObject target, Hashtable args) {
		LaunchColor(target, args, (Color)args["color"], false);
	}

	static float Number(Hashtable args, string key, float otherwise) {
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	static Color WithAlpha(GameObject target, Hashtable args) {
		Color color = ColorOf(target);
		color.a = Number(args, "alpha", 0);
		return color;
	}

	static Color ColorOf(GameObject target) {
		return target.renderer != null ? target.renderer.material.color : Color.white;
	}

	static void LaunchColor(GameObject target, Hashtable args, Color color, bool from) {
		iTween tween = Launch(target, "color", args, Vector3.zero, from);
		if (from) {
			tween.goalColor = ColorOf(target);
			tween.Apply(color, Vector3.zero);
		} else {
			tween.goalColor = color;
		}
	}

	// A "From" tween puts the object in the given state at once and tweens back to where it was.
	static iTween Launch(GameObject target, string kind, Hashtable args, Vector3 value, bool from) {
		foreach (iTween other in target.GetComponents<iTween>()) {
			if (other.kind == kind && !other.stopped) {
				other.stopped = true;
				Destroy(other);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.startTime = Time.time + Number(args, "delay", 0);
		tween.goal = value;
		if (from && kind != "color") {
			tween.goal = tween.Current();
			tween.Apply(Color.white, value);
		}
		return tween;
	}

	Vector3 Current() {
		return kind == "move" ? transform.position : transform.localScale;
	}

	void Apply(Color color, Vector3 value) {
		if (kind == "color") {
			if (renderer != null) {
				renderer.material.color = color;
			}
		} else if (kind == "move") {
			transform.position = value;
		} else {
			transform.localScale = value;
		}
	}

	void Update() {
		if (stopped || Time.time < startTime) {
			return;
		}
		if (!begun) {
			begun = true;
			start = Current();
			startColor = ColorOf(gameObject);
		}
		float time = Number(args, "time", 1);
		float t = time <= 0 ? 1 : Mathf.Min(1, (Time.time - startTime) / time);
		Apply(Color.Lerp(startColor, goalColor, t), Vector3.Lerp(start, goal, t));
		if (t >= 1) {
			stopped = true;
			Destroy(this);
			if (args.Contains("oncomplete")) {
				GameObject target = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
				target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
			}
		}
	}
}

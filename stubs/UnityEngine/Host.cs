// Stand-in for the Unity engine (not Unity itself): the host's side, which Unity keeps to itself.
// The player registers the scenes, runs the frame loop (frames of 1/30 s on a simulated clock)
// and feeds the mouse; the loop sends Start, Update, LateUpdate and OnDestroy, resumes coroutines,
// destroys objects and loads levels at the end of a frame. Every line the engine writes goes out
// through Write.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
			public bool done;
		}

		/// <summary>
		/// Frames here always last exactly 1/30 s on a simulated clock, so Time.time is always
		/// frame times FrameTime. In Unity, deltaTime follows the real time each frame took.
		/// </summary>
		internal const float FrameTime = 1f / 30f;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static string pendingLevel;
		internal static int frame;

		public static string LoadedLevel { get; private set; }

		public static void RegisterScene(string name, Action build) {
			scenes[name] = build;
		}

		// Makes a template that stays out of the scene until it is instantiated.
		public static GameObject Prefab(GameObject template) {
			template.prefab = true;
			return template;
		}

		public static IEnumerable<GameObject> SceneObjects {
			get { return objects.FindAll(go => go.inScene); }
		}

		public static void Write(string line) {
			Console.WriteLine(line);
		}

		// Clears the world for a fresh start, as a new run of the program has it.
		public static void Reset() {
			objects = new List<GameObject>();
			pendingDestroy = new List<Object>();
			routines = new List<Routine>();
			pendingLevel = null;
			LoadedLevel = null;
			frame = 0;
			Time.time = 0;
		}

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++) {
				Frame();
			}
		}

		public static void Frame() {
			frame++;
			Time.deltaTime = FrameTime;
			Time.time = frame * FrameTime;
			List<Component> live = new List<Component>();
			foreach (GameObject go in objects.FindAll(o => o.inScene)) {
				live.AddRange(go.components);
			}
			foreach (Component c in live) {
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && !m.started && m.bornFrame < frame && Alive(m)) {
					m.started = true;
					Call(m, "Start", new object[0]);
				}
			}
			foreach (Component c in live) {
				if (Alive(c) && c.bornFrame < frame) {
					if (c is MonoBehaviour) {
						Call(c, "Update", new object[0]);
					}
					c.Tick();
				}
			}
			foreach (Routine r in routines.ToArray()) {
				if (!r.done && !Alive(r.owner)) {
					r.done = true;
				}
				if (!r.done && r.frame < frame && Time.time >= r.until) {
					Step(r);
				}
			}
			routines.RemoveAll(r => r.done);
			foreach (Component c in live) {
				if (c is MonoBehaviour && ((MonoBehaviour)c).started && Alive(c)) {
					Call(c, "LateUpdate", new object[0]);
				}
			}
			EndOfFrame();
		}

		static bool Alive(Component c) {
			return !c.destroyed && c.gameObject.inScene;
		}

		static void EndOfFrame() {
			DestroyPending();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject go in objects.ToArray()) {
					if (go.inScene && go.transform.parent == null && !go.kept) {
						Kill(go);
					}
				}
				objects.RemoveAll(go => !go.inScene);
				DestroyPending();
				LoadedLevel = level;
				Write("scene: " + level);
				scenes[level]();
			}
		}

		static void DestroyPending() {
			while (pendingDestroy.Count > 0) {
				List<Object> batch = pendingDestroy;
				pendingDestroy = new List<Object>();
				foreach (Object obj in batch) {
					if (obj is GameObject) {
						Kill((GameObject)obj);
					} else {
						Kill((Component)obj);
					}
				}
			}
		}

		static void Kill(GameObject go) {
			if (go.destroyed) {
				return;
			}
			for (int i = go.transform.childCount - 1; i >= 0; i--) {
				Kill(go.transform.GetChild(i).gameObject);
			}
			foreach (Component c in go.components.ToArray()) {
				Kill(c);
			}
			go.destroyed = true;
			go.transform.parent = null;
			objects.Remove(go);
		}

		static void Kill(Component c) {
			if (c.destroyed) {
				return;
			}
			if (c is MonoBehaviour) {
				Call(c, "OnDestroy", new object[0]);
			}
			c.destroyed = true;
			if (!(c is Transform)) {
				c.gameObject.components.Remove(c);
			}
		}

		internal static Object Clone(Object original) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = CloneTree(source, copies);
			copy.name = source.name + "(Clone)";
			return copies[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject(source.name);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					Component k = (Component)c.MakeCopy();
					if (k is MonoBehaviour) {
						((MonoBehaviour)k).started = false;
					}
					copy.Attach(k);
					k.Cloned();
					copies[c] = k;
				}
			}
			for (int i = 0; i < source.transform.childCount; i++) {
				Transform child = source.transform.GetChild(i);
				GameObject childCopy = CloneTree(child.gameObject, copies);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
			}
			return copy;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r) {
			bool more = false;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				Report(e);
			}
			r.done = !more;
			WaitForSeconds wait = more ? r.body.Current as WaitForSeconds : null;
			r.until = wait != null ? Time.time + wait.seconds : 0;
			r.frame = frame;
		}

		internal static void Send(GameObject target, string method, object[] args) {
			if (!target.inScene) {
				return;
			}
			foreach (Component c in target.components.ToArray()) {
				if (c is MonoBehaviour) {
					Call(c, method, args);
				}
			}
		}

		// Sends a message by name, private methods too; a script that lacks it is passed over.
		// As in Unity, an exception in a script is written out and the frame goes on.
		static void Call(Component target, string method, object[] args) {
			for (Type t = target.GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m == null) {
					continue;
				}
				int count = m.GetParameters().Length;
				if (count > args.Length) {
					return;
				}
				try {
					m.Invoke(target, count == 0 ? null : args);
				} catch (TargetInvocationException e) {
					Report(e.InnerException);
				}
				return;
			}
		}

		static void Report(Exception e) {
			StringReader trace = new StringReader(e.StackTrace ?? "");
			// Only the exception's type, message and the first line of its stack trace are
			// written, where Unity's console logs the whole trace.
			Write("exception: " + e.GetType().Name + ": " + e.Message + " " + trace.ReadLine());
		}

		// Presses, drags or releases the mouse on an object; only an enabled collider receives it.
		public static void Mouse(GameObject target, string message, Vector3 screenPoint) {
			Input.mousePosition = screenPoint;
			Collider2D collider = target.collider2D;
			if (collider != null && collider.enabled) {
				target.SendMessage(message);
			}
		}
	}
}

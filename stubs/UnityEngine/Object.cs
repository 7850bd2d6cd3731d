// Stand-in for the Unity engine (not Unity itself): the object model that the game's scripts use,
// GameObjects with their components, transforms, prefabs, cloning, messages and destruction.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static Object Instantiate(Object original) {
			return Host.Clone(original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object copy = Host.Clone(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) {
			if (obj is GameObject || obj is Component) {
				Host.pendingDestroy.Add(obj);
			}
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			go.transform.root.gameObject.kept = true;
		}

		internal Object MakeCopy() {
			return (Object)MemberwiseClone();
		}

		static bool Gone(Object o) {
			return (object)o == null || o.destroyed;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			if (Gone(a) || Gone(b)) {
				return Gone(a) && Gone(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return base.Equals(other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		internal bool kept;
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		// In the scene: not destroyed, and not part of a prefab template.
		internal bool inScene {
			get { return !destroyed && !transform.root.gameObject.prefab; }
		}

		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			Attach(component);
			return component;
		}

		internal void Attach(Component component) {
			component.gameObject = this;
			component.bornFrame = Host.frame;
			components.Add(component);
		}

		public Component GetComponent(string type) {
			return components.Find(c => c.GetType().Name == type);
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T) {
					found.Add((T)c);
				}
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName) {
			Host.Send(this, methodName, new object[0]);
		}

		public void SendMessage(string methodName, object value) {
			Host.Send(this, methodName, new object[] { value });
		}

		public static GameObject Find(string name) {
			return Host.objects.Find(go => go.inScene && go.name == name);
		}
	}

	public class Component : Object {
		internal int bornFrame;

		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Camera camera { get { return gameObject.camera; } }

		public Component GetComponent(string type) {
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		// What the engine does with this component each frame besides the script's messages.
		internal virtual void Tick() {
		}

		// Gives a fresh clone its own state where a field copy would share it with the original.
		internal virtual void Cloned() {
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Host.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines() {
			Host.routines.ForEach(r => { if (r.owner == this) r.done = true; });
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {
		Vector3 local;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localPosition {
			get { return local; }
			set { local = value; }
		}

		// Children follow their parent's position; rotation and scale are not passed down.
		public Vector3 position {
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = world;
			}
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		/// <summary>
		/// Adds the angles to the stored Euler angles, unlike Unity, which composes the turn in the
		/// object's local space; the two agree only for turns about the z axis alone.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(xAngle, yAngle, zAngle));
		}
	}
}

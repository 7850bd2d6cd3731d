// Stand-in for the Unity engine (not Unity itself): its value types, maths, random numbers and the
// simulated clock, which only the frame loop moves.
namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
		}
	}

	// Holds only the Euler angles it was made from.
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(Vector3 euler) {
			Quaternion q = new Quaternion();
			q.eulerAngles = euler;
			return q;
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public static Color Lerp(Color from, Color to, float t) {
			return new Color(Mathf.Lerp(from.r, to.r, t), Mathf.Lerp(from.g, to.g, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
		}
	}

	public static class Mathf {
		public static int Abs(int value) { return System.Math.Abs(value); }
		public static int Min(int a, int b) { return System.Math.Min(a, b); }
		public static float Min(float a, float b) { return System.Math.Min(a, b); }
		public static int Max(int a, int b) { return System.Math.Max(a, b); }
		public static float Floor(float f) { return (float)System.Math.Floor(f); }
		public static float Pow(float f, float p) { return (float)System.Math.Pow(f, p); }
		public static float Sqrt(float f) { return (float)System.Math.Sqrt(f); }
		public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }

		public static float Lerp(float from, float to, float t) {
			t = System.Math.Max(0f, System.Math.Min(1f, t));
			return from + (to - from) * t;
		}
	}

	public static class Random {
		static int currentSeed = System.Environment.TickCount;
		static System.Random generator = new System.Random(currentSeed);

		public static int seed {
			get { return currentSeed; }
			set {
				currentSeed = value;
				generator = new System.Random(value);
			}
		}

		// The upper bound is excluded.
		public static int Range(int min, int max) {
			return max <= min ? min : generator.Next(min, max);
		}

		/// <summary>
		/// NextDouble is below 1, so max is never returned here, unlike Unity, whose float Range
		/// can return max.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}
}

// Stand-in for Unity's engine (UnityEngine), not the engine: only the members that the scripts in
// src/ call, each doing its work plainly. Engine.cs holds the host's part: levels, frames, input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// Only null counts as false here; Unity's operator also gives false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null); }

		// The copy's components are copies; a reference to a part of the original points at the copy's own part.
		public static GameObject Instantiate (GameObject original) {
			// The copy keeps the original's name, unlike Unity, which appends "(Clone)" to it.
			GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			var parts = new Dictionary<object, object> { [original] = copy };
			copy.components.Clear();
			foreach (Component c in original.components) {
				Component part = (Component)c.MemberwiseClone();
				parts[c] = part;
				copy.components.Add(part);
			}
			copy.transform = (Transform)parts[original.transform];
			foreach (Component part in copy.components)
				foreach (FieldInfo f in part.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.GetValue(part) is object v && parts.TryGetValue(v, out object mine))
						f.SetValue(part, mine);
			return copy;
		}

		public static void DontDestroyOnLoad (GameObject target) { target.kept = true; }
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; internal set; } = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent (Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);

		// Read from the rotation as Unity gives them: pitch about X, yaw about Y, roll about Z, each in 0..360.
		public Vector3 eulerAngles {
			get {
				N.Vector3 f = N.Vector3.Transform(N.Vector3.UnitZ, rotation.value);
				N.Vector3 r = N.Vector3.Transform(N.Vector3.UnitX, rotation.value);
				N.Vector3 u = N.Vector3.Transform(N.Vector3.UnitY, rotation.value);
				return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.Y, -1, 1))), Degrees(MathF.Atan2(f.X, f.Z)), Degrees(MathF.Atan2(r.Y, u.Y)));
			}
		}

		public Vector3 InverseTransformDirection (Vector3 direction) {
			return new Quaternion(N.Quaternion.Inverse(rotation.value)) * direction;
		}

		static float Degrees (float radians) { return (radians * 180 / MathF.PI % 360 + 360) % 360; }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool freezeRotation;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion {
		internal N.Quaternion value;
		internal Quaternion (N.Quaternion value) { this.value = value; }

		// Unity's order: z about Z, then x about X, then y about Y.
		public static Quaternion Euler (float x, float y, float z) {
			const float radians = MathF.PI / 180;
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			N.Vector3 v = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.value);
			return new Vector3(v.X, v.Y, v.Z);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }

		// The short way across 0/360; t is clamped to 0..1.
		public static float LerpAngle (float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180)
				delta -= 360;
			return a + delta * Clamp(t, 0, 1);
		}
	}

	public static class Random {
		// Also with min above max: a value between the two.
		public static float Range (float min, float max) { return min + System.Random.Shared.NextSingle() * (max - min); }
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 1/60 second scaled by timeScale, unlike Unity, where deltaTime is the measured
		/// time of the last frame.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum KeyCode { V }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return Engine.Keys.Contains(key); }
		/// <summary>
		/// Any axis name gives 0 when it was not fed, unlike Unity, which throws for a name not set
		/// up in its input settings.
		/// </summary>
		public static float GetAxis (string axisName) { return Engine.Axes.GetValueOrDefault(axisName); }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Application {
		public static string loadedLevelName;

		public static AsyncOperation LoadLevelAsync (string name) {
			// Progress is 0.9 at once, where Unity's climbs toward 0.9 while the level loads;
			// activation waits for Engine.Frame.
			return Engine.Loading = new AsyncOperation { levelName = name, progress = 0.9f };
		}

		public static void Quit () { Engine.Quit = true; }
	}

	public class AsyncOperation {
		internal string levelName;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
	}

	public static class Resources {
		public static Object Load (string path, Type type) {
			Object asset = Engine.Assets.GetValueOrDefault(path);
			return type.IsInstanceOfType(asset) ? asset : null;
		}
	}
}

namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class RawImage : Graphic { }

	public class Text : Graphic {
		public string text = "";
	}
}

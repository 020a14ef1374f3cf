// A plain stand-in for the Unity engine's API, not the engine: it holds the members that the
// game's scripts call, and the few marked (host) that example/Host.cs needs to do the engine's
// part. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		// Copies a GameObject with all its components and their field values; given a component,
		// copies its whole GameObject and returns the copy's matching component.
		public static Object Instantiate(Object original) {
			Component part = original as Component;
			if (part == null)
				return Copy((GameObject)original);
			GameObject copy = Copy(part.gameObject);
			return copy.components[part.gameObject.components.IndexOf(part)];
		}

		/// <summary>
		/// The rotation is ignored, so the copy keeps the original's angle, unlike Unity, which
		/// gives the copy the rotation passed in.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object copy = Instantiate(original);
			GameObject whole = copy as GameObject;
			if (whole == null)
				whole = ((Component)copy).gameObject;
			whole.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Removes the object at once; Unity's Destroy waits until after the current Update loop.
		/// </summary>
		public static void Destroy(GameObject whole) {
			GameObject.scene.Remove(whole);
		}

		public static void Destroy(Component part) {
			part.gameObject.components.Remove(part);
		}

		static GameObject Copy(GameObject original) {
			GameObject copy = (GameObject)original.MemberwiseClone();
			copy.components = new List<Component>();
			foreach (Component part in original.components) {
				// The copy is shallow, so a field pointing at another component of the original
				// still points there in the copy; Unity redirects such references to the copy.
				Component twin = (Component)part.MemberwiseClone();
				twin.gameObject = copy;
				copy.components.Add(twin);
			}
			GameObject.scene.Add(copy);
			return copy;
		}
	}

	public class GameObject : Object {

		public static List<GameObject> scene = new List<GameObject>(); // (host) the objects in the scene

		public List<Component> components = new List<Component>(); // (host)
		public string tag = "Untagged";

		// (host) a GameObject with a Transform and the given components, out of the scene
		public GameObject(params Component[] parts) {
			components.Add(new Transform());
			components.AddRange(parts);
			foreach (Component part in components)
				part.gameObject = this;
		}

		public Transform transform {
			get { return GetComponent<Transform>(); }
		}

		// (host)
		public T GetComponent<T>() where T : Component {
			foreach (Component part in components) {
				T found = part as T;
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public Light light {
			get { return gameObject.GetComponent<Light>(); }
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Light : Component {
		public float intensity = 1;
		public Color color = Color.white;
	}

	public class Canvas : Component {
	}

	public class Collider2D : Component {
		public Vector2 size = new Vector2(1, 1); // (host) the box, centred on the position
	}

	public class Transform : Component {

		public Vector3 position;
		public float angle; // (host) the turn about z, in degrees

		public void Translate(Vector3 step) {
			Translate(step, Space.Self);
		}

		public void Translate(Vector3 step, Space relativeTo) {
			if (relativeTo == Space.Self) {
				double turn = angle * System.Math.PI / 180;
				float x = (float)(step.x * System.Math.Cos(turn) - step.y * System.Math.Sin(turn));
				float y = (float)(step.x * System.Math.Sin(turn) + step.y * System.Math.Cos(turn));
				step = new Vector3(x, y, step.z);
			}
			position = position + step;
		}

		public void Rotate(Vector3 axis, float degrees) {
			angle += axis.z * degrees;
		}
	}

	public enum Space {
		World,
		Self
	}

	public struct Vector2 {

		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public static readonly Vector3 up = new Vector3(0, 1, 0);
		public static readonly Vector3 down = new Vector3(0, -1, 0);
		public static readonly Vector3 left = new Vector3(-1, 0, 0);
		public static readonly Vector3 right = new Vector3(1, 0, 0);
		public static readonly Vector3 forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator *(Vector3 v, float f) {
			return new Vector3(v.x * f, v.y * f, v.z * f);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct Color {

		public float r, g, b, a;

		public static readonly Color red = new Color(1, 0, 0);
		public static readonly Color yellow = new Color(1, 1, 0);
		public static readonly Color blue = new Color(0, 0, 1);
		public static readonly Color green = new Color(0, 1, 0);
		public static readonly Color cyan = new Color(0, 1, 1);
		public static readonly Color magenta = new Color(1, 0, 1);
		public static readonly Color white = new Color(1, 1, 1);

		public Color(float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public static bool operator ==(Color x, Color y) {
			return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		}

		public static bool operator !=(Color x, Color y) {
			return !(x == y);
		}

		public override bool Equals(object other) {
			return other is Color && this == (Color)other;
		}

		public override int GetHashCode() {
			return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode();
		}
	}

	public struct Rect {

		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum KeyCode {
		LeftArrow,
		RightArrow,
		UpArrow,
		DownArrow,
		Keypad0,
		A,
		D,
		W,
		S,
		Space,
		Escape
	}

	public static class Time {
		public static float deltaTime; // the host sets it
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 600 in this stub, unlike Unity, which gives the current screen or window
		/// size.
		/// </summary>
		public const int width = 800;
		public const int height = 600;
	}

	public static class Random {

		static System.Random source = new System.Random();

		// The maximum is excluded.
		public static int Range(int min, int max) {
			return source.Next(min, max);
		}

		// Both ends are included.
		public static float Range(float min, float max) {
			return min + (max - min) * (float)(source.Next(int.MaxValue) / (double)(int.MaxValue - 1));
		}
	}

	public static class Input {

		public static HashSet<KeyCode> held = new HashSet<KeyCode>(); // (host)

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}
	}

	public static class Application {

		public static string levelAsked; // (host) the scene that LoadLevel asked for
		public static bool hasQuit; // (host)

		public static void LoadLevel(string name) {
			// Only records the name in this stub; Unity loads the scene itself.
			levelAsked = name;
		}

		public static void Quit() {
			hasQuit = true;
		}
	}

	public static class GUI {

		public static GUISkin skin = new GUISkin();
		public static string click; // (host) the text of the button to click at the next OnGUI
		public static List<KeyValuePair<string, Rect>> drawn = new List<KeyValuePair<string, Rect>>(); // (host)

		public static bool Button(Rect position, string text) {
			drawn.Add(new KeyValuePair<string, Rect>("Button " + text, position));
			if (click != text)
				return false;
			click = null;
			return true;
		}

		public static void Box(Rect position, string text, GUIStyle style) {
			drawn.Add(new KeyValuePair<string, Rect>("Box " + text, position));
		}
	}

	public class GUISkin {
		public GUIStyle box = new GUIStyle();
	}

	public class GUIStyle {

		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle() {
		}

		public GUIStyle(GUIStyle other) {
			normal.background = other.normal.background;
		}
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {

		Color[] pixels;

		public Texture2D(int width, int height) {
			pixels = new Color[width * height];
		}

		public void SetPixels(Color[] colors) {
			colors.CopyTo(pixels, 0);
		}

		// Nothing is drawn, so there is nothing to upload.
		public void Apply() {
		}
	}
}

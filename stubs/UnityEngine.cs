// Stand-in of the Unity engine API (old 4.x names), not the engine: only the members that the
// game's scripts and the host program call. It does no physics and no drawing; positions and
// flags hold what is set. What would reach the browser or the speaker is one line on standard
// output; Debug.Log writes to standard error, the engine's log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		// Set by Destroy: the host sends a destroyed object or component no more messages.
		public bool destroyed;

		public static void Destroy(Object obj) { obj.destroyed = true; }

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		public bool activeSelf = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; AddComponent<Transform>(); }

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Transform transform { get { return GetComponent<Transform>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class MonoBehaviour : Component { }

	public class Rigidbody : Component
	{
		public Vector3 position;
		public bool useGravity = true;
		public bool isKinematic;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class AudioSource : Component
	{
		public bool mute;

		public void PlayOneShot(AudioClip clip)
		{
			if(!mute)
			{
				Console.WriteLine(clip.name);
			}
		}
	}

	public class Transform : Component
	{
		// Kept as angles about x, y and z, each in 0..360, so that they can be shown.
		public Vector3 eulerAngles;

		public void Rotate(Vector3 eulers)
		{
			Vector3 a = eulerAngles + eulers;
			eulerAngles = new Vector3((a.x % 360 + 360) % 360, (a.y % 360 + 360) % 360, (a.z % 360 + 360) % 360);
		}

		public Quaternion rotation
		{
			get { return new Quaternion { eulers = eulerAngles }; }
			set { eulerAngles = new Vector3(); Rotate(value.eulers); }
		}
	}

	public class Material : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class GUISkin : Object { }
	public class AudioClip : Object { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	// Holds a turn as angles about x, y and z; enough for the turns about one axis that the scripts make.
	public struct Quaternion
	{
		public Vector3 eulers;

		public static Quaternion AngleAxis(float angle, Vector3 axis) { return new Quaternion { eulers = axis * angle }; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public class GUIContent
	{
		public Texture image;

		public GUIContent(Texture image) { this.image = image; }
	}

	public static class GUI
	{
		public static void Box(Rect position, string text) { }

		// True when this frame's click lies inside the rect; GUI points run down from the top.
		public static bool Button(Rect position, GUIContent content)
		{
			return Input.pressed && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}
	}

	public static class Screen
	{
		public const int width = 800;
		public const int height = 600;
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }
		// Counts the loads, so that the host also remakes a scene that loads itself again.
		public static int loads { get; private set; }

		public static void LoadLevel(string name) { loadedLevelName = name; loads++; }

		public static void OpenURL(string url) { Console.WriteLine(url); }
	}

	public enum KeyCode { Space }

	// Answers from the state that the host sets for the frame.
	public static class Input
	{
		// Screen point of the mouse, y running up from the bottom as in the engine.
		public static Vector3 mousePosition;
		// True during a frame in which the mouse was pressed.
		public static bool pressed;
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
	}

	public static class Mathf
	{
		public static float Exp(float power) { return (float)Math.Exp(power); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}
}

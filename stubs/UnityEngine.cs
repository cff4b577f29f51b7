// Stand-in for the Unity engine, not rebuilt: only what src/ and example/ call. No physics, rendering
// or sound: what a player would see or hear change is printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// Unity clones the original's components and applies the rotation; this stub makes an
		/// empty object that has only the name and position.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var o = new GameObject (original.name + "(Clone)") { transform = { position = position } };
			Console.WriteLine ("spawn " + o.name);
			return o;
		}
		/// <summary>
		/// Unity delays destruction until after the current frame's update; this stub removes the
		/// object from the scene at once.
		/// </summary>
		public static void Destroy (GameObject o) => GameObject.scene.Remove (o);
	}
	public class GameObject : Object {
		public static List<GameObject> scene = new ();
		public string tag = "Untagged";
		public Transform transform = new ();
		public List<Component> components = new ();
		public GameObject (string name) { this.name = name; scene.Add (this); }
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public Component GetComponent (string type) => components.Find (c => c.GetType ().Name == type);
		public void SendMessage (string method, object arg = null) {
			foreach (var c in components.OfType<MonoBehaviour> ()) {
				var m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				m?.Invoke (c, m.GetParameters ().Length == 0 ? null : new [] { arg });
			}
		}
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => (AudioSource)GetComponent ("AudioSource");
		public Component GetComponent (string type) => gameObject.GetComponent (type);
	}
	public class MonoBehaviour : Component {}
	public class Collider : Component {}
	public class Transform {
		public Vector3 position, eulerAngles;
		/// <summary>
		/// Unity also moves the position around the point; this stub ignores the point and only
		/// turns the Euler angles, wrapped into 0..360.
		/// </summary>
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			float turn (float a, float by) => (a + by * angle + 360) % 360;
			eulerAngles = new (turn (eulerAngles.x, axis.x), turn (eulerAngles.y, axis.y), turn (eulerAngles.z, axis.z));
		}
	}
	public record struct Vector3 (float x, float y, float z) {
		public static Vector3 up => new (0, 1, 0);
		public override string ToString () => $"({x:0.#}, {y:0.#}, {z:0.#})";
		public static Vector3 MoveTowards (Vector3 from, Vector3 to, float maxDistance) {
			float dx = to.x - from.x, dy = to.y - from.y, dz = to.z - from.z, f = maxDistance / MathF.Sqrt (dx * dx + dy * dy + dz * dz);
			return f >= 1 ? to : new (from.x + dx * f, from.y + dy * f, from.z + dz * f);
		}
	}
	public struct Quaternion { public static Quaternion identity; }
	public record struct Matrix4x4 (Vector3 scale) {
		public static Matrix4x4 identity = new (new (1, 1, 1));
		public static Matrix4x4 TRS (Vector3 position, Quaternion rotation, Vector3 scale) => new (scale);
	}
	public record struct Rect (float x, float y, float width, float height);
	public class Texture : Object { public int width, height; }
	public class AudioClip : Object {}
	public class GUIStyle : Object {}
	public static class GUI {
		public static Matrix4x4 matrix;
		public static List<string> drawn = new (); // for the host
		public static void DrawTexture (Rect r, Texture t) => drawn.Add (t.name);
		public static bool Button (Rect r, string text, GUIStyle style) {
			drawn.Add (style.name);
			if (Input.click is not Vector3 c) return false;
			float x = c.x / matrix.scale.x, y = c.y / matrix.scale.y;
			return x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}
	}
	public static class Screen { public static int width, height; } // set by the host
	public static class Time { public static float timeScale = 1, deltaTime; }
	public enum KeyCode { None, Escape }
	public static class Input {
		public static KeyCode key; // set by the host
		public static Vector3? click;
		public static bool GetKeyUp (KeyCode k) => key == k;
	}
	public static class PlayerPrefs {
		/// <summary>
		/// Unity keeps these values between runs; here they live in memory only, until DeleteAll or
		/// the process ends.
		/// </summary>
		static Dictionary<string, int> prefs = new ();
		public static int GetInt (string key) => prefs.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => prefs[key] = value;
		public static void DeleteAll () => prefs.Clear ();
	}
	public static class Application {
		public static string level; // for the host
		public static bool quit;
		public static void LoadLevel (string name) => level = name;
		public static void Quit () => quit = true;
	}
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop, mute;
		public void Play () => Console.WriteLine ("play " + clip.name + (loop ? " (loop)" : ""));
		public void Stop () => Console.WriteLine ("stop " + clip.name);
		public void PlayOneShot (AudioClip c) => Console.WriteLine ("play " + c.name);
	}
	public class Animator : Component {
		public string state; // set by the host
		public void SetBool (string name, bool value) => Console.WriteLine ("anim " + name + " " + value);
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer) => new ("Base Layer." + state);
	}
	public record struct AnimatorStateInfo (string name) {
		public bool IsName (string fullName) => fullName == name;
	}
}

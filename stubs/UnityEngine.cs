// Stand-in for the Unity engine (not rebuilt): only what src/ calls, and the frame loop that runs its scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object {

		/// <summary>
		/// The objects of the scene now running; each new object joins it.
		/// </summary>
		internal static List<Object> scene = new List<Object>();

		public Object () {
			scene.Add(this);
		}

		public static implicit operator bool (Object o) {
			return (object)o != null;
		}

		public static Object FindObjectOfType (Type type) {
			return scene.FirstOrDefault(type.IsInstanceOfType);
		}

		public static T FindObjectOfType<T> () where T : Object {
			return scene.OfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			return scene.OfType<T>().ToArray();
		}
	}

	public class MonoBehaviour : Object {

		internal static List<(float time, MonoBehaviour target, string method)> pending = new List<(float, MonoBehaviour, string)>();
		internal bool started;

		/// <summary>
		/// Runs the named method once that much scaled game time has passed.
		/// </summary>
		public void Invoke (string methodName, float time) {
			pending.Add((Time.time + time, this, methodName));
		}

		internal void Call (string methodName) {
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	/// <summary>
	/// The engine's part: runs frames of the scene now running.
	/// </summary>
	public static class Engine {

		/// <summary>
		/// One frame: Start on every behaviour not yet started, Update on each, then game time moves on
		/// by seconds × timeScale and the invokes that fall due run in time order.
		/// </summary>
		public static void Frame (float seconds) {
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started)) {
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>()) {
				behaviour.Call("Update");
			}

			float end = Time.time + seconds * Time.timeScale;
			while (MonoBehaviour.pending.Any(p => p.time <= end)) {
				var next = MonoBehaviour.pending.Where(p => p.time <= end).OrderBy(p => p.time).First();
				MonoBehaviour.pending.Remove(next);
				Time.time = next.time;
				next.target.Call(next.method);
			}
			Time.time = end;
		}
	}

	public class GameObject : Object {

		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value) {
			activeSelf = value;
		}
	}

	public class SerializeField : Attribute {
	}

	public static class Time {

		public static float timeScale = 1f;
		public static float time { get; internal set; }
	}

	public static class Application {

		public static int targetFrameRate;

		/// <summary>
		/// The build index of the scene now running.
		/// </summary>
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// Set by Quit, so a run can show it.
		/// </summary>
		public static bool quitRequested { get; private set; }

		public static void Quit () {
			quitRequested = true;
		}
	}

	public static class PlayerPrefs {

		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static int GetInt (string key, int defaultValue) {
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp (Color from, Color to, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		public override string ToString () {
			return $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
		}
	}

	public static class Mathf {

		public static float Floor (float f) {
			return MathF.Floor(f);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager {

		/// <summary>
		/// The name, or build index, of the scene loaded last.
		/// </summary>
		public static string loadedScene { get; private set; }

		/// <summary>
		/// Ends the running scene: its objects and pending invokes go.
		/// </summary>
		public static void LoadScene (string sceneName) {
			loadedScene = sceneName;
			Object.scene.Clear();
			MonoBehaviour.pending.Clear();
		}

		public static void LoadScene (int sceneBuildIndex) {
			LoadScene(sceneBuildIndex.ToString());
			Application.loadedLevel = sceneBuildIndex;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour {

		public string text;
	}

	public class Image : MonoBehaviour {

		public Color color;
	}
}

namespace UnityEngine.Advertisements
{
}

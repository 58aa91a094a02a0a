// Stands in for the Unity engine's time, input, screen, GUI, audio, rendering, physics and application services.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime, time, timeSinceLevelLoad, timeScale = 1;
	}

	public enum KeyCode { A, D, S, W, Space, Escape, LeftArrow, RightArrow, UpArrow, DownArrow }

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> last = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		internal static void Frame() {
			down = new HashSet<KeyCode>(held);
			down.ExceptWith(last);
			last = new HashSet<KeyCode>(held);
		}
	}

	public enum ScreenOrientation { LandscapeRight }

	public static class Screen {
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
	}

	public static class Application {
		public static Action<int> builder;
		public static int loadedLevel;
		public static void LoadLevel(int level) => Engine.level = level;
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}

	public static class Resources {
		public static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		/// <summary>
		/// A missing path throws KeyNotFoundException here, while Unity's Resources.Load returns
		/// null.
		/// </summary>
		public static Object Load(string path) => assets[path];
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum ScaleMode { StretchToFill }
	public enum Space { World, Self }
	public class Texture : Object { }
	public class GUISkin : Object { }

	public static class GUI {
		public static GUISkin skin;
		public static Vector2? click;
		public static List<string> buttons = new List<string>();
		/// <summary>
		/// Draws nothing, unlike Unity's, which draws the image.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }

		public static bool Button(Rect position, string text) {
			buttons.Add(text);
			return click is Vector2 at && position.Contains(at);
		}
	}

	public class GUIText : Component {
		public string text = "";
	}

	public class GUITexture : Component {
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPoint) {
			var at = transform.position;
			return new Rect(at.x * Screen.width + pixelInset.x, at.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPoint);
		}
	}

	public class AudioSource : Component {
		public bool isPlaying;
		/// <summary>
		/// Only sets the flag, which stays set until Pause; Unity plays the clip and clears
		/// isPlaying when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Camera : Component {
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class SphereCollider : Component {
		public float radius = 0.5f;
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint {
		public Vector3 point, normal;
	}
}

// Plain stand-in for the game engine's systems, not the engine itself: time, prefs, scenes, screen,
// input, cameras, physics, sound, animation and assets, with only the members the game's scripts
// call. What a person would see or hear is written to the console, one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Invokes and WaitForSeconds run on this scaled time.</summary>
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
	}

	/// <summary>Kept in memory; an unset key reads 0.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pending = name; }
		public static void LoadLevelAsync(string name) { Host.pending = name; }
		public static void OpenURL(string url) { Host.Log("URL opened: " + url); }
		public static void Quit() { Host.Log("application quit"); }
	}

	public static class Screen
	{
		public static int width = 800, height = 480, sleepTimeout;
		public static ScreenOrientation orientation;
	}

	/// <summary>The state the host sets for a frame: the names held down (key codes, buttons,
	/// "Mouse0") and released in it, the axes, the mouse position and the touches.</summary>
	public static class Input
	{
		public static readonly HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
		public static bool GetKey(KeyCode key) { return down.Contains(key.ToString()); }
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		public static bool GetMouseButtonDown(int button) { return down.Contains("Mouse" + button); }
		public static bool GetMouseButtonUp(int button) { return up.Contains("Mouse" + button); }
		public static float GetAxis(string name) { float v; axes.TryGetValue(name, out v); return v; }
	}

	/// <summary>Looks along +Z; one screen pixel is one world unit.</summary>
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;

		public static Camera main { get { return Host.Components<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public static class Physics
	{
		/// <summary>The nearest active collider whose box (its position, plus and minus half its
		/// localScale) lies under the ray, which runs along +Z as the camera looks.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Host.Components<Collider>())
			{
				Vector3 p = c.transform.position, half = c.transform.localScale * 0.5f;
				float front = p.z - Math.Abs(half.z);
				if (Math.Abs(ray.origin.x - p.x) <= Math.Abs(half.x) && Math.Abs(ray.origin.y - p.y) <= Math.Abs(half.y) && front < nearest)
				{
					nearest = front;
					hit = new RaycastHit { collider = c, point = new Vector3(ray.origin.x, ray.origin.y, front), normal = Vector3.back };
				}
			}
			return hit.collider != null;
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public readonly GameObject gameObject;

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public bool isKinematic;
	}

	/// <summary>Keeps its parameters; a trigger is kept as a set bool.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetTrigger(string name) { bools[name] = true; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }
	}

	public class Animation : Behaviour
	{
		public void CrossFade(string animation) { Host.Log(gameObject.name + " plays " + animation); }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1f;
	}

	/// <summary>A sound is heard while the source is enabled and the listener not paused.</summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			if (enabled && !AudioListener.pause && clip != null)
				Host.Log("sound: " + clip.name);
		}
	}

	public class Renderer : Behaviour { }
	public class SpriteRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Material material;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Canvas : Behaviour { }

	public static class Debug
	{
		public static void Log(object message) { Host.Log(message); }
	}

	/// <summary>Assets under Assets/Resources/ beside the program, found by name: a .png is a
	/// Sprite, any other file an AudioClip; null where there is none.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			Object asset = file.EndsWith(".png") ? new Sprite() : (Object)new AudioClip();
			asset.name = path;
			return asset;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}
}

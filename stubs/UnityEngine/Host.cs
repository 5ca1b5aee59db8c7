// Plain stand-in for the game engine's player loop, not the engine itself: the loaded scene, the
// host-side call that runs a frame, messages found by name, invokes, coroutines and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Seconds a frame takes before Time.timeScale.</summary>
		public const float Step = 1f / 32f;

		/// <summary>The host builds the named scene here; its scripts wake once it stands.</summary>
		public static Action<string> BuildScene;

		internal class Call { public MonoBehaviour owner; public string method; public float due, rate; }
		class Routine { public Behaviour owner; public IEnumerator body; public float due; public bool endOfFrame; }

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		internal static string pending;

		public static void Log(object line)
		{
			Console.WriteLine(line);
		}

		/// <summary>Takes an object out of the scene, to be used as a prefab.</summary>
		public static GameObject Prefab(GameObject go)
		{
			roots.Remove(go);
			return go;
		}

		public static IEnumerable<GameObject> All()
		{
			return roots.ToList().SelectMany(Tree);
		}

		public static List<T> Components<T>()
		{
			return All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			return new[] { go }.Concat(go.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject)));
		}

		/// <summary>Unloads the scene, builds the named one, and wakes its scripts.</summary>
		public static void Load(string scene)
		{
			pending = null;
			roots.Clear();
			invokes.Clear();
			routines.Clear();
			Application.loadedLevelName = scene;
			Log("scene loaded: " + scene);
			building = true;
			BuildScene(scene);
			building = false;
			foreach (GameObject g in roots.ToList())
				Wake(g, false);
		}

		/// <summary>Awake (and OnEnable) for the scripts of an active object in the scene that have not woken;
		/// OnEnable again where the object was switched on.</summary>
		internal static void Wake(GameObject go, bool enable)
		{
			Transform root = go.transform;
			while (root.parent != null)
				root = root.parent;
			if (building || !go.activeInHierarchy || !roots.Contains(root.gameObject))
				return;
			foreach (MonoBehaviour b in Tree(go).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
			{
				bool first = !b.awoken;
				b.awoken = true;
				if (first)
					Send(b, "Awake");
				if ((first || enable) && b.enabled)
					Send(b, "OnEnable");
			}
		}

		/// <summary>One frame: scaled time advances, Start, FixedUpdate, Update, due invokes and
		/// coroutines, OnAnimatorMove, end-of-frame coroutines, then a scene load takes effect.</summary>
		public static void Frame()
		{
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live())
				if (!b.started && b.enabled)
				{
					b.started = true;
					Send(b, "Start");
				}
			if (Time.deltaTime > 0f)
				Message("FixedUpdate");
			Message("Update");
			foreach (Call c in invokes.Where(c => c.due <= Time.time).ToList())
				if (invokes.Contains(c))
				{
					if (c.rate < 0f)
						invokes.Remove(c);
					else
						c.due += c.rate;
					Send(c.owner, c.method);
				}
			Resume(false);
			foreach (MonoBehaviour b in Live())
			{
				Animator a = b.GetComponent<Animator>();
				if (a != null && a.enabled && b.enabled && b.gameObject.activeInHierarchy)
					Send(b, "OnAnimatorMove");
			}
			Resume(true);
			Input.down.Clear();
			Input.up.Clear();
			if (pending != null)
				Load(pending);
		}

		static List<MonoBehaviour> Live()
		{
			return Components<MonoBehaviour>();
		}

		static void Message(string name)
		{
			foreach (MonoBehaviour b in Live())
				if (b.enabled && b.gameObject.activeInHierarchy)
					Send(b, name);
		}

		/// <summary>Calls a method of the script by its name, private ones too, as the engine does;
		/// a returned IEnumerator runs as a coroutine. False where it has none.</summary>
		public static bool Send(Behaviour b, string name, params object[] args)
		{
			string key = b.GetType().FullName + "." + name + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null)
				return false;
			try
			{
				IEnumerator routine = m.Invoke(b, args) as IEnumerator;
				if (routine != null)
					Next(new Routine { owner = b, body = routine });
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}

		static void Next(Routine r)
		{
			routines.Remove(r);
			try
			{
				if (!r.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Log(e.GetType().Name + ": " + e.Message);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.due = Time.time + (wait == null ? 0f : wait.seconds);
			r.endOfFrame = r.body.Current is WaitForEndOfFrame;
			routines.Add(r);
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Routine r in routines.Where(r => r.endOfFrame == endOfFrame && r.due <= Time.time).ToList())
				if (routines.Contains(r))
					Next(r);
		}
	}
}

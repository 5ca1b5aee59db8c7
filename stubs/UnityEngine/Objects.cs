// Plain stand-in for the game engine's object model, not the engine itself: objects, components,
// scripts and transforms, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// This is only a null check; in Unity a destroyed object also converts to false.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Host.Components<T>().FirstOrDefault();
		}

		/// <summary>A copy of a GameObject with its children and components, put in the scene.</summary>
		public static Object Instantiate(Object original)
		{
			// The argument is cast to GameObject, so passing a component throws
			// InvalidCastException here, whereas Unity copies the component along with its object.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			Host.Wake(copy, false);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		readonly Transform xf;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			xf = Add(new Transform());
			Host.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return xf; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (xf.parent == null || xf.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Switching an object off sends no OnDisable here, unlike Unity; switching it on sends
		/// OnEnable.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			if (value)
				Host.Wake(this, true);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Add(new T());
			Host.Wake(this, false);
			return c;
		}

		public static GameObject Find(string name)
		{
			return Host.All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value)
		{
			bool heard = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				heard |= Host.Send(b, methodName, value);
			if (!heard)
				Host.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal T Add<T>(T c) where T : Component
		{
			c.go = this;
			components.Add(c);
			return c;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject g = new GameObject(name) { tag = tag, active = active };
			g.transform.SetParent(parent);
			g.transform.localPosition = xf.localPosition;
			g.transform.localEulerAngles = xf.localEulerAngles;
			g.transform.localScale = xf.localScale;
			foreach (Component c in components.Where(c => !(c is Transform)))
				g.Add(c.Clone());
			foreach (Transform child in xf)
				child.gameObject.Copy(g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T>()
		{
			return go.GetComponent<T>();
		}

		/// <summary>On this object or its active children, depth first.</summary>
		public T GetComponentInChildren<T>()
		{
			return Host.Tree(go).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();
		}

		internal Component Clone()
		{
			// MemberwiseClone copies a script's fields as they are, so references into the copied
			// hierarchy keep pointing at the originals, unlike Unity, which points them at the
			// copies.
			Component c = (Component)MemberwiseClone();
			if (c is Behaviour b)
				b.awoken = b.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1f);
		}

		/// <summary>A negative rate calls it once.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Call { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(c => c.owner == this && c.method == methodName);
		}

		public void StartCoroutine(string methodName)
		{
			Host.Send(this, methodName);
		}

		public static void print(object message)
		{
			Host.Log(message);
		}
	}

	/// <summary>Turning is about Y only: Space.Self moves along the yaw.</summary>
	public class Transform : Component, IEnumerable
	{
		Transform up;
		readonly List<Transform> children = new List<Transform>();
		Vector3 euler;

		public Transform parent { get { return up; } }
		public int childCount { get { return children.Count; } }
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			// Parent rotation and scale are ignored here; Unity applies both.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Vector3 localEulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		/// <summary>Keeps the world position, as the engine does.</summary>
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			if (up != null)
				up.children.Remove(this);
			else
				Host.roots.Remove(go);
			up = p;
			if (p != null)
				p.children.Add(this);
			else
				Host.roots.Add(go);
			position = world;
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			if (relativeTo == Space.Self)
			{
				double a = euler.y * Math.PI / 180.0;
				float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
				translation = new Vector3(translation.x * cos + translation.z * sin, translation.y, translation.z * cos - translation.x * sin);
			}
			localPosition += translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z), Space.Self);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localEulerAngles = new Vector3(euler.x, euler.y + axis.y * angle, euler.z);
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.x != 0f || d.z != 0f)
				localEulerAngles = new Vector3(euler.x, (float)(Math.Atan2(d.x, d.z) * 180.0 / Math.PI), euler.z);
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}
	}
}

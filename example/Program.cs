// The start: does the engine's part and no more. It builds each scene the scripts load (Scenes),
// runs frames, takes a player's typed input a line at a time and shows what is on screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	const string Help = "commands: call NAME [ARG] | key NAME | axis NAME VALUE | tap X Y | drag X1 Y1 X2 Y2 SECONDS"
		+ " | enter A B | exit A B | collide A B | stay A B | wait SECONDS | show | where NAME";

	static bool loaded;

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Loading");
		Console.WriteLine(Help);
		string line;
		while ((line = Console.ReadLine()) != null)
			Do(line);
	}

	/// <summary>Loads the scene and runs its first frame.</summary>
	public static void Start(string scene)
	{
		Host.BuildScene = name => { Scenes.Build(name); loaded = true; };
		Host.Load(scene);
		Frame();
	}

	/// <summary>One frame; where it loads a scene, the new scene's first frame too, as a player
	/// sees a scene only once it runs.</summary>
	static void Frame()
	{
		loaded = false;
		Host.Frame();
		if (loaded)
			Frame();
	}

	/// <summary>One line of a player's input; every command but show and where ends with a frame.</summary>
	public static void Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		try
		{
			switch (w[0])
			{
				case "call": Call(w[1], w.Skip(2).ToArray()); break;
				case "key": Input.down.Add(w[1]); break;
				case "axis": Input.axes[w[1]] = Number(w[2]); break;
				case "tap":
					Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0f);
					Input.down.Add("Mouse0");
					Frame();
					Input.up.Add("Mouse0");
					break;
				case "drag": Drag(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4]), Number(w[5])); break;
				case "enter": Contact(w[1], w[2], "OnTriggerEnter"); break;
				case "exit": Contact(w[1], w[2], "OnTriggerExit"); break;
				case "collide": Contact(w[1], w[2], "OnCollisionEnter"); break;
				case "stay": Contact(w[1], w[2], "OnCollisionStay"); break;
				case "wait":
					for (float t = 0f; t < Number(w[1]); t += Host.Step)
						Frame();
					return;
				case "show": Show(); return;
				case "where": Where(w[1]); return;
				default: Console.WriteLine(Help); return;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			Console.WriteLine(Help);
			return;
		}
		Frame();
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>A button's click or an animation event: the public method on the scene's active scripts.</summary>
	static void Call(string name, string[] args)
	{
		var scripts = Host.Components<MonoBehaviour>().Where(b => b.enabled && b.GetType().GetMethods()
			.Any(m => m.Name == name && m.DeclaringType.Assembly == typeof(Loading).Assembly && m.GetParameters().Length == args.Length)).ToList();
		if (scripts.Count == 0)
			Console.WriteLine("nothing on screen answers " + name);
		foreach (MonoBehaviour b in scripts)
			Host.Send(b, name, args);
	}

	/// <summary>A finger on the screen moving from one point to the other, then lifted.</summary>
	static void Drag(float x1, float y1, float x2, float y2, float seconds)
	{
		int frames = Math.Max(1, (int)Math.Round(seconds / Host.Step));
		for (int i = 0; i <= frames; i++)
		{
			Input.touches = new[] { new Touch { position = new Vector2(x1 + (x2 - x1) * i / frames, y1 + (y2 - y1) * i / frames) } };
			Frame();
		}
		Input.touches = new Touch[0];
	}

	/// <summary>A physics contact: A's scripts get the trigger or collision message about B.</summary>
	static void Contact(string a, string b, string message)
	{
		GameObject first = Named(a), second = Named(b);
		if (first == null || second == null)
			return;
		object about = message.StartsWith("OnTrigger") ? second.GetComponent<Collider>() : (object)new Collision(second);
		foreach (MonoBehaviour s in Host.Components<MonoBehaviour>().Where(s => s.gameObject == first && s.enabled))
			Host.Send(s, message, about);
	}

	static GameObject Named(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null)
			Console.WriteLine("no object named " + name + " on screen");
		return g;
	}

	/// <summary>The scene's name and its active texts and images.</summary>
	static void Show()
	{
		Console.WriteLine("[" + Application.loadedLevelName + "]");
		foreach (GameObject g in Host.All().Where(g => g.activeInHierarchy))
		{
			var text = g.GetComponent<UnityEngine.UI.Text>();
			var mesh = g.GetComponent<TextMesh>();
			var image = g.GetComponent<UnityEngine.UI.Image>();
			if (text != null && text.enabled && text.text != "")
				Console.WriteLine("  " + g.name + ": " + text.text);
			if (mesh != null && mesh.text != "")
				Console.WriteLine("  " + g.name + ": " + mesh.text);
			if (image != null && image.overrideSprite != null)
				Console.WriteLine("  " + g.name + ": [" + image.overrideSprite.name + "]");
		}
	}

	static void Where(string name)
	{
		GameObject g = Named(name);
		if (g != null)
			Console.WriteLine(name + " at " + g.transform.position + " facing " + Math.Round(g.transform.localEulerAngles.y) + " scale " + g.transform.localScale);
	}
}

// The scenes the scripts load, built by name as the engine would load them from scene files: the
// objects, names, tags, child orders and inspector values the scripts rely on. Art and sounds a
// scene assigns are blank assets named after their fields. Taps are at screen points, which are
// world points: the cameras look along +Z.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using UnityStandardAssets.SceneUtils;

/// <summary>
/// Build runs inside Host.Load while its building flag is set, so AddComponent and SetActive wake
/// no script here. Load wakes the scripts only after the builder returns, so each builder can fill
/// a script's fields after adding it and still have them set before Awake.
/// </summary>
public static class Scenes
{
	/// <summary>Prey kinds by tag, with how many of each Level1 holds: enough for every count goal.</summary>
	static readonly (string tag, string name, int count)[] Prey =
	{
		("Worm", "Worm", 1), ("Snail", "Snail", 1), ("Spider", "Spider", 2), ("Squrial", "Squirrel", 2), ("Frog", "Frog", 2),
		("Rat", "Rat", 3), ("Turtle", "Turtle", 2), ("Loabster", "Lobster", 2), ("Cockroach", "Cockroach", 3),
	};

	public static void Build(string scene)
	{
		switch (scene)
		{
			case "Loading": Loading(); break;
			case "MainMenu": MainMenu(); break;
			case "LevelSelection": LevelSelection(); break;
			case "Level1": Level1(); break;
			case "GameOver": GameOver(); break;
			case "Sample": Sample(); break;
			// Load has already cleared the old scene, so an unknown name leaves an empty scene
			// with nothing to run.
			default: Host.Log("no scene named " + scene); break;
		}
	}

	static GameObject Obj(string name, Transform parent = null, bool active = true, float x = 0f, float y = 0f)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent);
		// SetParent keeps the world origin, which leaves localPosition at minus the parent's
		// position; this line replaces that, so x and y are relative to the parent. A child made
		// with x 5 under an object at (10, 0) stands at world (15, 0).
		g.transform.localPosition = new Vector3(x, y, 0f);
		// An inactive object stays in the tree. GameObject.Find and Show skip it, and a later
		// SetActive(true) wakes the scripts under it.
		g.SetActive(active);
		return g;
	}

	static GameObject Label(string name, Transform parent, string text, bool active = true)
	{
		GameObject g = Obj(name, parent, active);
		g.AddComponent<Text>().text = text;
		return g;
	}

	/// <summary>A labelled box collider that taps hit.</summary>
	static GameObject Button(string name, Transform parent, float x, float y)
	{
		// The text is the name, so Show prints a button as "Back: Back".
		GameObject g = Label(name, parent, name);
		g.transform.localPosition = new Vector3(x, y, 0f);
		g.transform.localScale = new Vector3(8f, 8f, 1f);
		g.AddComponent<Collider>();
		return g;
	}

	/// <summary>Blank sprites and sounds, named after the script's fields that take them.</summary>
	static T Blanks<T>(T script) where T : Component
	{
		// GetFields gives T's public fields, inherited ones too. A field already set keeps its
		// value, and only Sprite and AudioClip fields get a fresh asset named after the field.
		foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
			if (f.FieldType == typeof(Sprite) || f.FieldType == typeof(AudioClip))
			{
				var asset = (UnityEngine.Object)System.Activator.CreateInstance(f.FieldType);
				asset.name = f.Name;
				f.SetValue(script, asset);
			}
		return script;
	}

	static void AddCamera(string name, string tag = "Untagged")
	{
		// Component.tag writes through, so the tag lands on the camera's object.
		Obj(name).AddComponent<Camera>().tag = tag;
	}

	static void HouseAd(string canvas, bool shown)
	{
		// The canvas is its own root named by the caller; shown sets only the label's active flag,
		// so a hidden ad's canvas still stands.
		Label("HouseAd", Obj(canvas).transform, "House ad", shown);
	}

	/// <summary>The touchpad and its camera, with the axes it hands on.</summary>
	static void Touchpad()
	{
		// The camera sits on the touchpad's own object, where ParentCamera looks first.
		// TouchpadAxes subscribes in Awake, which runs only after the scene is built, so the order
		// of these calls does not matter there.
		GameObject pad = Obj("CNControlCamera");
		pad.AddComponent<Camera>();
		pad.AddComponent<CNTouchpad>();
		pad.AddComponent<TouchpadAxes>();
	}

	static void Loading()
	{
		Loading loading = Obj("Loading").AddComponent<Loading>();
		loading.can = Obj("Canvas", loading.transform).AddComponent<Canvas>();
		Label("Bar", loading.can.transform, "Loading...");
	}

	static void MainMenu()
	{
		GameObject menu = Obj("MainMenu");
		menu.AddComponent<AudioSource>();
		MainMenu m = menu.AddComponent<MainMenu>();
		Label("Title", menu.transform, "Play | Settings | More games | Facebook | Rate");
		m.soud = Obj("SoundButton", menu.transform);
		m.soud.AddComponent<Image>();
		// Settings starts inactive, so Steering, though itself active, is not activeInHierarchy
		// until Settings is switched on; Tilt and Buttons stay off even then.
		GameObject settings = Label("Settings", menu.transform, "Settings", false);
		m.steering = Label("Steering", settings.transform, "[x] steering");
		m.tilt = Label("Tilt", settings.transform, "[x] tilt", false);
		m.button = Label("Buttons", settings.transform, "[x] buttons", false);
		m.loading = Label("Loading", null, "Loading...", false);
		m.quit = Label("Quit", null, "Quit the game? Yes | No", false);
		HouseAd("ZenmerexGames_ha_Canvas", true);
	}

	/// <summary>Tile N stands at (10N, 0) on the strip; Back, Left, Right and Next at y -20, the lock
	/// dialog's Ok at (40, -40); the "ttr" marker gives a tile its focus by contact.</summary>
	static void LevelSelection()
	{
		Touchpad();
		AddCamera("Main Camera", "MainCamera");
		GameObject select = Obj("LevelSelection");
		select.AddComponent<AudioSource>();
		LevelSelection s = select.AddComponent<LevelSelection>();
		s.levels = Obj("Levels").transform;
		// Tile i+1 stands at x 10(i+1) under Levels at the origin: Tile1 at x 10, Tile20 at x 200,
		// all at y 0.
		s.Levels = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			GameObject tile = Obj("Tile" + (i + 1), s.levels, true, 10f * (i + 1));
			tile.transform.localScale = new Vector3(2f, 2f, 2f);
			tile.AddComponent<Collider>();
			tile.AddComponent<col>();
			Label("Lock", tile.transform, "Level " + (i + 1) + " locked");
			s.Levels[i] = tile;
		}
		// These buttons are roots, so their x and y are screen points; Back shares Tile1's x, 20
		// below it.
		s.backButton = Button("Back", null, 10f, -20f);
		s.leftButton = Button("Left", null, 30f, -20f);
		s.rightButton = Button("Right", null, 50f, -20f);
		s.nextButton = Button("Next", null, 70f, -20f);
		s.lockDialog = Label("LockDialog", null, "Win a level to unlock the next");
		// LockDialog stands at the origin, so Ok's local (40, -40) is also the point a tap uses;
		// the dialog starts active.
		s.lockDialogOkButton = Button("Ok", s.lockDialog.transform, 40f, -40f);
		s.RaceLeftText = Obj("RaceLeftText", s.lockDialog.transform).AddComponent<TextMesh>();
		for (int i = 0; i < 3; i++)
			Obj("Race" + i, s.RaceLeftText.transform).AddComponent<SpriteRenderer>();
		s.loading = Label("Loading", null, "Loading...", false);
		GameObject marker = Obj("Marker", null, true, 0f, 1000f);
		marker.tag = "ttr";
		marker.AddComponent<Collider>();
		HouseAd("WelbeVel_ha_Canvas", true);
	}

	/// <summary>The snake's jaws are Jaws; prey are named by kind and number (Worm1, Squirrel2, ...)
	/// under the PreyGround-tagged Prey; walls are Wall1 to Wall4.</summary>
	static void Level1()
	{
		Touchpad();
		AddCamera("Main Camera", "MainCamera");
		Transform can = Obj("Canvas").transform;
		Label("Score", Obj("ScoreHolder", can).transform, "0");
		Label("Hit", can, "", false);
		GameObject start = Label("StartPanel", can, "Tap Ok to start");
		Label("Title", start.transform, "Mission");
		Label("Mission", start.transform, "");
		GameObject goal = Obj("GoalIcon", can, false);
		goal.AddComponent<Image>();
		Label("Count", goal.transform, "");
		Label("Target", goal.transform, "");
		Label("PauseButton", can, "Pause");
		Label("PausePanel", can, "Paused: Resume | Restart | MainMenu", false);
		Label("WinBanner", can, "Mission complete!", false);
		Label("LoadingPanel", can, "Loading...", false);
		Label("Timer", can, "").AddComponent<time_time>().total_time = 120f;

		Transform arena = Obj("Arena").transform;
		GameObject snake = Obj("Snake", arena);
		snake.AddComponent<Collider>();
		snake.AddComponent<Rigidbody>();
		snake.AddComponent<Animator>().SetFloat("Speed", 5f);
		// Blanks runs before the lines below and fills only null Sprite and AudioClip fields, so
		// the materials and numbers set next are untouched.
		Controler c = Blanks(snake.AddComponent<Controler>());
		c.snakeMaterial = Enumerable.Range(0, 5).Select(i => new Material { name = "snakeMaterial" + i }).ToArray();
		c.limitX = c.limitY = 0.5f;
		c.speedRotateAngle = 45f;
		c.speedRotateAngleA = 90f;
		GameObject head = Obj("Head", snake.transform);
		Obj("Skull", head.transform);
		// The path is Snake/Head/Jaw/Jaws. Jaws has no Animator of its own, so Attack's anim is
		// handed the one on Snake.
		GameObject jaws = Obj("Jaws", Obj("Jaw", head.transform).transform);
		jaws.AddComponent<AudioSource>();
		jaws.AddComponent<Collider>();
		Blanks(jaws.AddComponent<Attack>()).anim = snake.GetComponent<Animator>();
		Obj("Body", snake.transform).AddComponent<SkinnedMeshRenderer>();
		for (int i = 1; i <= 4; i++)
		{
			GameObject wall = Obj("Wall" + i, arena);
			wall.tag = "Wall";
			wall.AddComponent<Collider>();
		}

		GameObject ground = Obj("Prey");
		ground.tag = "PreyGround";
		// Each kind gets count objects, 18 in all, with the table's tag and the table's name plus
		// a number, so Squirrel2 carries the tag "Squrial".
		foreach (var kind in Prey)
			for (int i = 1; i <= kind.count; i++)
			{
				// x is 5 times the number and y 20 times the name's length: Squirrel2 stands at
				// (10, 160), Worm1 at (5, 80).
				GameObject prey = Obj(kind.name + i, ground.transform, true, 5f * i, 20f * kind.name.Length);
				prey.tag = kind.tag;
				prey.AddComponent<Collider>();
				prey.AddComponent<Rigidbody>().isKinematic = true;
				Animator a = prey.AddComponent<Animator>();
				a.SetFloat("Speed", 1f);
				// With the Animator off, Host.Frame sends no OnAnimatorMove to this object's
				// scripts.
				a.enabled = false;
				prey.AddComponent<AudioSource>();
				// A disabled PreyGround still gets Awake when the scene wakes, but no OnEnable,
				// Start or Update until it is enabled.
				prey.AddComponent<PreyGround>().enabled = false;
			}
		GameObject bat = Obj("Bat1", ground.transform);
		bat.tag = "Bat";
		bat.AddComponent<Collider>();
		bat.AddComponent<Animator>().SetFloat("Speed", 3f);
		bat.AddComponent<Bat>();
		GameObject butterfly = Obj("Butterfly");
		butterfly.AddComponent<Animator>().SetFloat("Speed", 2f);
		butterfly.AddComponent<Butterfly>();
		GameObject cleaner = Obj("CCleaner");
		cleaner.AddComponent<CCleaner>();
		for (int i = 1; i <= 3; i++)
			Obj("Leaf" + i, cleaner.transform);
		GameObject backdrop = Obj("Multires", null, true, 100f);
		backdrop.transform.localScale = new Vector3(10f, 10f, 1f);
		backdrop.AddComponent<SpriteRenderer>();
		backdrop.AddComponent<Multires>();
		Obj("WareHouse");
		// The house ad starts hidden here, unlike in MainMenu, LevelSelection and GameOver.
		HouseAd("WelbeVel_ha_Canvas", false);
	}

	static void GameOver()
	{
		GameObject over = Obj("GameOver");
		over.AddComponent<AudioSource>();
		GameOver g = Blanks(over.AddComponent<GameOver>());
		Transform panels = Obj("Panels", over.transform).transform;
		// Both panels start off and each holds a Restart and a MainMenu. GameObject.Find returns
		// only active objects, so a name resolves to the button of whichever panel is on, and to
		// WinPanel's if both are.
		Transform win = Label("WinPanel", panels, "Level complete! Your score:", false).transform;
		g.score = Label("Score", win, "").GetComponent<Text>();
		foreach (string button in new[] { "Restart", "MainMenu", "Share", "Facebook", "Next" })
			Label(button, win, button);
		Transform lose = Label("LosePanel", panels, "Time is up!", false).transform;
		Label("Restart", lose, "Restart");
		Label("MainMenu", lose, "MainMenu");
		g.loading = Label("Loading", null, "Loading...", false);
		g.rateUs = Label("RateUs", null, "Rate us? GooglePlay | Facebook | Cross", false);
		g.rateUs.AddComponent<Animation>();
		HouseAd("WelbeVel_ha_Canvas", true);
	}

	/// <summary>The sample-scene utilities: ResetButton at (10, 10), Ground under (0..100, 0..100).</summary>
	static void Sample()
	{
		AddCamera("Main Camera", "MainCamera");
		CameraSwitch cameras = Obj("CameraSwitch").AddComponent<CameraSwitch>();
		cameras.objects = new[] { Obj("CameraA"), Obj("CameraB", null, false), Obj("CameraC", null, false) };
		cameras.text = Label("CameraName", null, "").GetComponent<Text>();
		EventSystemChecker checker = Obj("EventSystemChecker").AddComponent<EventSystemChecker>();
		// Prefab takes EventSystem out of the roots, so Find, Show and Host.Components miss it,
		// and the component added next wakes nothing. A copy made by Instantiate joins the scene
		// and wakes.
		checker.eventSystem = Host.Prefab(Obj("EventSystem"));
		checker.eventSystem.AddComponent<EventSystem>();
		Button("ResetButton", null, 10f, 10f).AddComponent<LevelReset>();
		// Menu and its PauseMenu child are likewise outside the scene; MenuSceneLoader holds the
		// prefab in menuUI.
		GameObject menu = Host.Prefab(Obj("Menu"));
		menu.AddComponent<SceneAndURLLoader>();
		Obj("PauseMenu", menu.transform).AddComponent<PauseMenu>();
		Obj("MenuSceneLoader").AddComponent<MenuSceneLoader>().menuUI = menu;
		GameObject ground = Obj("Ground");
		// At z 10 the ground lies ahead of the cameras.
		ground.transform.localPosition = new Vector3(50f, 50f, 10f);
		ground.transform.localScale = new Vector3(100f, 100f, 1f);
		ground.AddComponent<Collider>();
		// Targeter is a separate root, not a child of Target.
		Obj("Target").AddComponent<PlaceTargetWithMouse>().setTargetOn = Obj("Targeter");
		GameObject character = Obj("Character");
		character.AddComponent<PlatformerCharacter2D>();
		character.AddComponent<Platformer2DUserControl>();
	}
}

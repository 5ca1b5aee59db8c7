/*
 * Drives the game end to end under xUnit. Each test calls Start to wipe prefs, put back the static
 * engine values that earlier tests change, and send console output to a fresh StringWriter. Start
 * then loads a scene by name through Program.Start. From there the test feeds Program.Do text
 * commands (call, wait, tap, drag, key, axis, enter, exit, stay, collide) and checks found
 * objects, prefs, the loaded scene's name and the captured log. The assembly attribute turns off
 * parallel runs, so tests never overlap on the shared prefs, input, time and console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each job the game offers, then the rules the jobs rest on. Each starts from
/// cleared prefs and a fresh scene the example builds, and is driven as its commands drive it.</summary>
public class JobTests
{
	/// <summary>
	/// Holds console output since the last Start. Calling Program.Start directly, as the sound and
	/// backdrop tests do, keeps appending to the same writer, so earlier lines still match
	/// Contains.
	/// </summary>
	static StringWriter log;

	/// <summary>Prefs come as name, value pairs, set before the scene starts.</summary>
	static void Start(string scene, params object[] prefs)
	{
		// Cleared first, so a key the test doesn't name reads 0 through the stub's GetInt rather
		// than a value left by an earlier test.
		PlayerPrefs.DeleteAll();
		// Pairs are read two at a time: Start("Level1", "LevelCondition", 14) sets LevelCondition
		// to 14. An odd count throws IndexOutOfRangeException on the missing value, and a value
		// that isn't a boxed int throws InvalidCastException, so float prefs can only be set after
		// Start.
		for (int i = 0; i < prefs.Length; i += 2)
			PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
		// Tests change the time scale, the listener and the screen size, so these are put back
		// before the scene is built and it reads the defaults.
		Time.timeScale = 1f;
		AudioListener.pause = false;
		AudioListener.volume = 1f;
		Screen.width = 800;
		Screen.height = 480;
		LevelSelection.flag = false;
		Console.SetOut(log = new StringWriter());
		// Runs last, so the scene sees the prefs and the reset values from its first frame.
		Program.Start(scene);
	}

	/// <summary>
	/// Each command finishes before the next starts, so "enter Tile1 Marker" followed by "tap 10 0"
	/// focuses the tile and then taps.
	/// </summary>
	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Do(line);
	}

	/// <summary>
	/// The Assert.Null checks take a null from Find as "not there". At, Text and Sprite dereference
	/// its result, so they throw on a missing object instead.
	/// </summary>
	static GameObject Find(string name) { return GameObject.Find(name); }
	static Transform At(string name) { return Find(name).transform; }
	static string Text(string name) { return Find(name).GetComponent<Text>().text; }
	static string Sprite(string name) { return Find(name).GetComponent<Image>().overrideSprite.name; }
	static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	static string Scene { get { return Application.loadedLevelName; } }

	[Fact]
	public void StartUpZeroesCountersKeepsScreenAwakeAndLoadsMainMenu()
	{
		// Every counter is set non-zero before Loading starts, so reading 0 afterwards shows the
		// scene clears them; -1 is the never-sleep timeout.
		Start("Loading", "LevelCB", 1, "CBGameOver", 2, "ACGameOver", 1, "AdColony", 1, "New", 1);
		foreach (string key in new[] { "LevelCB", "CBGameOver", "ACGameOver", "AdColony", "New" })
			Assert.Equal(0, Pref(key));
		Assert.Equal(-1, Screen.sleepTimeout);
		Do("call LoadingBarMoment");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void MenuSoundIsKeptAndSettingsShowOneControl()
	{
		Start("MainMenu");
		// A Sound pref of 1 means muted: the listener is paused and its volume zeroed.
		Do("call Sound");
		Assert.Equal(1, Pref("Sound"));
		Assert.True(AudioListener.pause);
		Assert.Equal(0f, AudioListener.volume);
		// Rebuilding without Start keeps the prefs. This shows the mute is restored from the pref
		// on load and shown by sprite 0222-06, against 0222-05 with sound on.
		Program.Start("MainMenu");
		Assert.True(AudioListener.pause);
		Assert.Equal("0222-06", Sprite("SoundButton"));
		Do("call Sound");
		Assert.Equal(0, Pref("Sound"));
		Assert.False(AudioListener.pause);
		Assert.Equal("0222-05", Sprite("SoundButton"));
		Do("call Setting");
		Assert.NotNull(Find("Settings"));
		// Each tuple holds the call, the CarControl value it stores and the one control of the
		// three still findable afterwards.
		foreach (var (call, value, shown) in new[] { ("Telt", 1, "Tilt"), ("ButtonContol", 2, "Buttons"), ("Steering", 0, "Steering") })
		{
			Do("call " + call);
			Assert.Equal(value, Pref("CarControl"));
			Assert.Equal(new[] { shown }, new[] { "Steering", "Tilt", "Buttons" }.Where(n => Find(n) != null));
		}
		Do("call SettingClose");
		Assert.Null(Find("Settings"));
	}

	[Fact]
	public void PlayShowsLoadingThenAnAdAndTheLevelSelect()
	{
		Start("MainMenu");
		Do("call Play");
		Assert.Contains("sound: smooth_button_click26", log.ToString());
		Assert.NotNull(Find("Loading"));
		Assert.Null(Find("HouseAd"));
		// The scene changes between 2.9 and 3.1 s after Play. The log shows an ad shown and the
		// next one requested before the level select loads.
		Do("wait 2.9");
		Assert.Equal("MainMenu", Scene);
		Do("wait 0.2");
		Assert.Equal("LevelSelection", Scene);
		Assert.Contains("ad: interstitial shown\nad: interstitial requested\nscene loaded: LevelSelection", log.ToString());
	}

	[Fact]
	public void QuitDialogAndLinks()
	{
		Start("MainMenu");
		// Escape opens the Quit dialog and No closes it. Yes only logs a quit in the stub, so the
		// link calls after it still run.
		Do("key Escape");
		Assert.NotNull(Find("Quit"));
		Do("call No");
		Assert.Null(Find("Quit"));
		Do("call Yes", "call MoreGames", "call Facebook", "call PlayStore");
		foreach (string line in new[] { "application quit", "URL opened: https://play.google.com/store/apps/developer?id=Example+Game+Maker",
			"URL opened: https://www.facebook.com/examplegamemaker/?fref=ts", "URL opened: https://play.google.com/store/apps/details?id=com.example.snakegame" })
			Assert.Contains(line, log.ToString());
	}

	[Fact]
	public void LevelSelectUnlocksLevelOneAndLoadsAFocusedTile()
	{
		Start("LevelSelection");
		// UnlockedLevel starts at 1 when unset. With that value, Tile1's first child is inactive
		// while Tile2's is active.
		Assert.Equal(1, Pref("UnlockedLevel"));
		Assert.False(At("Tile1").GetChild(0).gameObject.activeSelf);
		Assert.True(At("Tile2").GetChild(0).gameObject.activeSelf);
		// Tap coordinates are world positions, since the stub camera maps one pixel to one unit.
		// Before any tile has entered the marker, the tap stores no level.
		Do("tap 10 0");
		Assert.Equal(0, Pref("Level"));
		// Once Tile1 touches the marker, the same tap stores Level and LevelCondition 1 and loads
		// Level1. Every level number is played in that scene here, with LevelCondition choosing
		// its content.
		Do("enter Tile1 Marker", "tap 10 0");
		Assert.Equal(1, Pref("Level"));
		Assert.Equal(1, Pref("LevelCondition"));
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void LevelSelectLockedTileAndButtons()
	{
		Start("LevelSelection");
		// Tile3 lies beyond UnlockedLevel 1: LevelCondition becomes 3, but no scene loads within
		// 0.5 s.
		Do("enter Tile3 Marker", "tap 30 0", "wait 0.5");
		Assert.Equal(3, Pref("LevelCondition"));
		Assert.Equal("LevelSelection", Scene);
		Do("tap 40 -40");
		Assert.Null(Find("LockDialog"));
		// A tap at (10, -20) and the Escape key both lead back to MainMenu. A tap at (70, -20)
		// plays the focused tile. Each loads within 0.2 s.
		Do("tap 10 -20", "wait 0.2");
		Assert.Equal("MainMenu", Scene);
		Start("LevelSelection");
		Do("key Escape", "wait 0.2");
		Assert.Equal("MainMenu", Scene);
		Start("LevelSelection");
		Do("enter Tile1 Marker", "tap 70 -20", "wait 0.2");
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void DragScrollsTheLevelStripWithinItsBounds()
	{
		Start("LevelSelection");
		// A 100 px drag left over 1 s moves the strip to -32. A 300 px drag stops at -75, and
		// dragging right stops at 0, so x stays within [-75, 0].
		Do("drag 400 200 300 200 1");
		Assert.Equal(-32f, At("Levels").localPosition.x);
		Do("drag 400 200 100 200 4", "wait 0.1");
		Assert.Equal(-75f, At("Levels").localPosition.x);
		Do("drag 100 200 400 200 4", "wait 0.1");
		Assert.Equal(0f, At("Levels").localPosition.x);
	}

	[Fact]
	public void LevelStartsFrozenWithItsMissionGoalAndSkin()
	{
		// After a second at time scale 0, the timer still reads 2:0, with unpadded seconds. Ok
		// restores scale 1 and removes the start panel.
		Start("Level1", "LevelCondition", 14);
		Do("wait 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("2:0", Text("Timer"));
		Assert.Equal("Hunt 2 Squirrel to stay alive", Text("Mission"));
		Assert.Equal(("0", "/2"), (Text("Count"), Text("Target")));
		Assert.Equal("gulari", Find("GoalIcon").GetComponent<Image>().overrideSprite.name);
		Do("call Ok");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("StartPanel"));
	}

	[Fact]
	public void MissionIconAndSkinFollowTheLevel()
	{
		Start("Level1", "LevelCondition", 7);
		// LevelCondition 7 asks for one squirrel, so the Count and Target texts are absent.
		Assert.Equal("Hunt a Squirrel to stay alive", Text("Mission"));
		Assert.Equal("gulari", Sprite("GoalIcon"));
		Assert.Null(Find("Count"));
		Assert.Null(Find("Target"));
		foreach (var (level, skin) in new[] { (1, 0), (4, 0), (5, 1), (9, 2), (13, 3), (16, 3), (17, 4) })
		{
			Start("Level1", "LevelCondition", level);
			Assert.Equal("snakeMaterial" + skin, At("Body").GetComponent<SkinnedMeshRenderer>().material.name);
		}
	}

	[Fact]
	public void DragSteersTheSnakeAndLiftingStopsIt()
	{
		Start("Level1", "LevelCondition", 1);
		Do("call Ok");
		Vector3 start = At("Snake").position;
		// Dragging 100 px up over 1 s moves the snake 5 units along +z. After the finger lifts,
		// yaxis reads 0 and a further second leaves the snake where it stopped.
		Do("drag 100 100 100 200 1");
		Assert.Equal(start.z + 5f, At("Snake").position.z, 3);
		Assert.Equal(0f, PlayerPrefs.GetFloat("yaxis"));
		Vector3 stopped = At("Snake").position;
		Do("wait 1");
		Assert.Equal(stopped, At("Snake").position);
		// A drag right turns the heading to 90. A drag down then moves the snake 5 units along -x.
		Do("drag 100 100 200 100 1");
		Assert.Equal(90f, At("Snake").localEulerAngles.y, 0);
		float x = At("Snake").position.x;
		Do("drag 100 200 100 100 1");
		Assert.Equal(x - 5f, At("Snake").position.x, 3);
	}

	[Fact]
	public void CatchesScoreByKindOnceAndAttackKillsThePrey()
	{
		Start("Level1", "LevelCondition", 14);
		// A squirrel scores 30 into Score, Hit and Count. Retagging it Useless makes a second bite
		// score nothing, and a bite on the Arena must not throw.
		Do("call Ok", "enter Snake Squirrel1", "collide Jaws Squirrel1");
		Assert.Equal(("30", "30", "1"), (Text("Score"), Text("Hit"), Text("Count")));
		Assert.Equal("Useless", Find("Squirrel1").tag);
		Do("collide Jaws Squirrel1", "collide Jaws Arena");
		Assert.Equal("30", Text("Score"));
		Assert.DoesNotContain("Exception", log.ToString());
		// AttackMoment moves the caught prey under WareHouse, and 1.1 s later its Rigidbody is
		// frozen on all axes.
		Do("call AttackMoment");
		Assert.Equal("WareHouse", At("Squirrel1").parent.gameObject.name);
		Do("wait 1.1");
		Assert.Equal(RigidbodyConstraints.FreezeAll, Find("Squirrel1").GetComponent<Rigidbody>().constraints);
		int score = 30;
		// Hit shows the last catch and Score the running total, which also lands in the Score
		// pref. Ten catches still give no win under the two-squirrel goal.
		foreach (var (prey, points) in new[] { ("Worm1", 5), ("Snail1", 10), ("Cockroach1", 10), ("Turtle1", 15), ("Spider1", 25),
			("Frog1", 25), ("Lobster1", 25), ("Bat1", 25), ("Rat1", 30) })
		{
			Do("collide Jaws " + prey);
			score += points;
			Assert.Equal((points.ToString(), score.ToString()), (Text("Hit"), Text("Score")));
		}
		Assert.Equal(score, Pref("Score"));
		Assert.Null(Find("WinBanner"));
	}

	[Fact]
	public void ScoreAboveTheGoalWinsAndLoadsGameOver()
	{
		Start("Level1", "LevelCondition", 1);
		// On level 1, a 25-point spider is not enough even after 3.5 s, while a worm's 5 more (30
		// in all) brings the banner. GameOver follows about 3 s later with Condition 1 and Score
		// 30.
		Do("call Ok", "collide Jaws Spider1", "wait 3.5");
		Assert.Null(Find("WinBanner"));
		Assert.Equal("Level1", Scene);
		Do("collide Jaws Worm1");
		Assert.NotNull(Find("WinBanner"));
		Do("wait 2.9");
		Assert.Equal("Level1", Scene);
		Do("wait 0.2");
		Assert.Equal("GameOver", Scene);
		Assert.Equal((1, 30), (Pref("Condition"), Pref("Score")));
	}

	[Fact]
	public void CountAndOneCatchGoals()
	{
		// Level 14 wins on the second squirrel, and level 6 wins on a worm but not on a snail.
		Start("Level1", "LevelCondition", 14);
		Do("call Ok", "collide Jaws Squirrel1");
		Assert.Null(Find("WinBanner"));
		Do("collide Jaws Squirrel2");
		Assert.Equal("2", Text("Count"));
		Assert.NotNull(Find("WinBanner"));
		Start("Level1", "LevelCondition", 6);
		Do("call Ok", "collide Jaws Snail1");
		Assert.Null(Find("WinBanner"));
		Do("collide Jaws Worm1");
		Assert.NotNull(Find("WinBanner"));
	}

	[Fact]
	public void TimeRunningOutLosesTheLevel()
	{
		Start("Level1", "LevelCondition", 1);
		// One second after Ok the timer reads 1:58. The level survives 118.5 s and is lost by
		// 119.5 s, with Condition 2.
		Do("call Ok", "wait 1");
		Assert.Equal("1:58", Text("Timer"));
		Do("wait 117.5");
		Assert.Equal("Level1", Scene);
		Do("wait 1");
		Assert.Equal("GameOver", Scene);
		Assert.Equal(2, Pref("Condition"));
	}

	[Fact]
	public void PreyMovesIdlesTurnsAtWallsAndStaysDead()
	{
		Start("Level1");
		Do("call Ok", "enter Snake Worm1");
		GameObject worm = Find("Worm1");
		AudioSource sound = worm.GetComponent<AudioSource>();
		Vector3 start = worm.transform.position;
		// The heading is converted to radians. One second of movement adds sin to x and cos to z,
		// one unit along the facing, since a y rotation of 0 faces +z.
		double facing = worm.transform.localEulerAngles.y * Math.PI / 180.0;
		Do("wait 1");
		Assert.Equal(start.x + Math.Sin(facing), worm.transform.position.x, 3);
		Assert.Equal(start.z + Math.Cos(facing), worm.transform.position.z, 3);
		// Waits up to 30 s, in 0.03 s steps, for the worm's AudioSource to switch off. It then
		// stays off for 4.9 s and is back on by 5.1 s.
		for (int i = 0; i < 1000 && sound.enabled; i++)
			Do("wait 0.03");
		Assert.False(sound.enabled);
		Do("wait 4.9");
		Assert.False(sound.enabled);
		Do("wait 0.2");
		Assert.True(sound.enabled);
		float heading = worm.transform.localEulerAngles.y;
		// Staying against the Arena changes nothing and must not throw. Against another prey, the
		// worm turns 20 degrees.
		Do("stay Worm1 Arena");
		Assert.DoesNotContain("Exception", log.ToString());
		Do("stay Worm1 Snail1");
		Assert.Equal((heading + 20f) % 360f, worm.transform.localEulerAngles.y, 3);
		// Each wall stay adds 180, taken mod 360 to match localEulerAngles. After a fifth stay,
		// the local height reads 0.5.
		for (int i = 1; i <= 4; i++)
		{
			Do("stay Worm1 Wall1");
			Assert.Equal((heading + 20f + 180f * i) % 360f, worm.transform.localEulerAngles.y, 3);
		}
		Do("stay Worm1 Wall1");
		Assert.Equal(0.5f, worm.transform.localPosition.y);
		// A caught worm stays put and silent for 31 s after the attack.
		Do("collide Jaws Worm1", "call AttackMoment", "wait 1.1");
		Vector3 dead = worm.transform.position;
		Do("wait 31");
		Assert.Equal(dead, worm.transform.position);
		Assert.False(sound.enabled);
	}

	[Fact]
	public void PreyWakeInTheSnakesTriggerAndWallsRespawnIt()
	{
		Start("Level1");
		GameObject rat = Find("Rat1");
		// Inside the snake's trigger, the rat's PreyGround and Animator are on and its Rigidbody
		// is simulated; leaving turns all three back.
		Do("enter Snake Rat1");
		Assert.True(rat.GetComponent<PreyGround>().enabled && rat.GetComponent<Animator>().enabled && !rat.GetComponent<Rigidbody>().isKinematic);
		Do("exit Snake Rat1");
		Assert.True(!rat.GetComponent<PreyGround>().enabled && !rat.GetComponent<Animator>().enabled && rat.GetComponent<Rigidbody>().isKinematic);
		// Placed at x 100, z 100, the snake hitting a wall is moved back inside x [-30, 30] and z
		// [-50, 40].
		At("Snake").localPosition = new Vector3(100f, 0.1f, 100f);
		Do("collide Snake Wall1");
		Assert.InRange(At("Snake").localPosition.x, -30f, 30f);
		Assert.InRange(At("Snake").localPosition.z, -50f, 40f);
	}

	[Fact]
	public void PauseResumeMainMenuAndRestart()
	{
		// With Sound 1, pausing hides the control camera, pauses and silences the listener, and
		// stops time.
		Start("Level1", "Sound", 1);
		Do("call Ok", "call Pause");
		Assert.NotNull(Find("PausePanel"));
		Assert.Null(Find("CNControlCamera"));
		Assert.True(AudioListener.pause);
		Assert.Equal((0f, 0f), (AudioListener.volume, Time.timeScale));
		// Resume restores time but keeps the listener paused while Sound is 1. After Sound is set
		// to 0 mid-level, a pause and resume unpauses it.
		Do("call Resume");
		Assert.Null(Find("PausePanel"));
		Assert.NotNull(Find("CNControlCamera"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(AudioListener.pause);
		PlayerPrefs.SetInt("Sound", 0);
		Do("call Pause", "call Resume");
		Assert.False(AudioListener.pause);
		// Restart shows the loading panel. By 3.1 s an ad is shown and requested before Level1
		// reloads.
		Do("call Restart");
		Assert.NotNull(Find("LoadingPanel"));
		Do("wait 3.1");
		Assert.Contains("ad: interstitial shown\nad: interstitial requested\nscene loaded: Level1", log.ToString());
		Do("call MainMenu");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void GameOverShowsWinOrLose()
	{
		// CBGameOver reads 2 before a win and 0 after, while from unset it reads 1. On a loss,
		// ACGameOver goes from 1 to 2. RateUs 1 hides the rating prompt.
		Start("GameOver", "Condition", 1, "Score", 40, "LevelCondition", 3, "CBGameOver", 2);
		Assert.Equal("40", Text("Score"));
		Assert.NotNull(Find("RateUs"));
		Assert.NotNull(Find("Next"));
		Assert.Equal(0, Pref("CBGameOver"));
		Assert.Null(Find("LosePanel"));
		Start("GameOver", "Condition", 1, "RateUs", 1);
		Assert.NotNull(Find("WinPanel"));
		Assert.Null(Find("RateUs"));
		Assert.Equal(1, Pref("CBGameOver"));
		Start("GameOver", "Condition", 2, "ACGameOver", 1);
		Assert.NotNull(Find("LosePanel"));
		Assert.Null(Find("WinPanel"));
		Assert.Contains("sound: gameLoseSound", log.ToString());
		Assert.Equal(2, Pref("ACGameOver"));
	}

	[Fact]
	public void GameOverNextUnlocksTheFurthestLevelOnly()
	{
		// Finishing level 3 with 3 unlocked raises both to 4 and sets AdColony. Finishing level 2
		// with 5 unlocked only moves LevelCondition to 3. At level 20 there is no Next button, and
		// calling Next changes neither pref.
		Start("GameOver", "Condition", 1, "LevelCondition", 3, "UnlockedLevel", 3);
		Do("call Next");
		Assert.Equal((4, 4, 1), (Pref("UnlockedLevel"), Pref("LevelCondition"), Pref("AdColony")));
		Do("wait 3.1");
		Assert.Equal("Level1", Scene);
		Start("GameOver", "Condition", 1, "LevelCondition", 2, "UnlockedLevel", 5);
		Do("call Next");
		Assert.Equal((5, 3), (Pref("UnlockedLevel"), Pref("LevelCondition")));
		Start("GameOver", "Condition", 1, "LevelCondition", 20, "UnlockedLevel", 20);
		Assert.Null(Find("Next"));
		Do("call Next");
		Assert.Equal((20, 20), (Pref("UnlockedLevel"), Pref("LevelCondition")));
	}

	[Fact]
	public void GameOverRestartMenuAndRating()
	{
		Start("GameOver", "Condition", 1);
		// Cross plays the RateUs object's Rate Us Go animation, which the stub logs. Facebook
		// removes the prompt, and GooglePlay opens the store page and stores RateUs 1.
		Do("call Cross");
		Assert.Contains("RateUs plays Rate Us Go", log.ToString());
		Do("call Facebook");
		Assert.Null(Find("RateUs"));
		Do("call GooglePlay");
		Assert.Contains("URL opened: https://play.google.com/store/apps/details?id=com.example.snakegame", log.ToString());
		Assert.Equal(1, Pref("RateUs"));
		// Restart loads Level1 between 2.9 and 3.1 s; after a loss, MainMenu loads at once.
		Do("call Restart", "wait 2.9");
		Assert.Equal("GameOver", Scene);
		Do("wait 0.2");
		Assert.Equal("Level1", Scene);
		Start("GameOver", "Condition", 2);
		Do("call MainMenu");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void BatFliesAlongItsFacingAndButterflyAlongWorldZ()
	{
		Start("Level1");
		Do("call Ok");
		// With both facing +x, in one second the bat moves 3 units along its facing and the
		// butterfly 2 units along world z despite its rotation.
		At("Bat1").localEulerAngles = At("Butterfly").localEulerAngles = new Vector3(0f, 90f, 0f);
		Vector3 bat = At("Bat1").position, butterfly = At("Butterfly").position;
		Do("wait 1");
		Assert.Equal(bat.x + 3f, At("Bat1").position.x, 3);
		Assert.Equal(butterfly.z + 2f, At("Butterfly").position.z, 3);
	}

	[Fact]
	public void CleanerSwitchesItsChildrenOffEveryTenSeconds()
	{
		Start("Level1");
		// The leaves survive 9.9 s and are all gone by 10.1 s.
		Do("call Ok", "wait 9.9");
		Assert.NotNull(Find("Leaf1"));
		Do("wait 0.2");
		Assert.Equal(new string[0], new[] { "Leaf1", "Leaf2", "Leaf3" }.Where(n => Find(n) != null));
	}

	[Fact]
	public void BackdropFitsTheScreensAspect()
	{
		Start("Level1");
		// The backdrop's scale and x are multiplied by 0.6 times the aspect. At 800 by 480 the
		// factor is exactly 1, giving 10 and 100. At 1920 by 1080 it is about 1.067, giving about
		// 10.67 and 106.67.
		Assert.Equal((10f, 100f), (At("Multires").localScale.x, At("Multires").localPosition.x));
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Screen.width = 1920;
		Screen.height = 1080;
		Program.Start("Level1");
		Assert.Equal(10f * 0.6f * 1920f / 1080f, At("Multires").localScale.x, 3);
		Assert.Equal(100f * 0.6f * 1920f / 1080f, At("Multires").localPosition.x, 3);
	}

	[Fact]
	public void TouchpadTellsNormalizedMovementAndNothingForARestingFinger()
	{
		Start("LevelSelection");
		List<Vector3> heard = new List<Vector3>();
		UnityEngine.Object.FindObjectOfType<CNTouchpad>().ControllerMovedEvent += heard.Add;
		// A 30 by 40 drag over 1 s gives 33 events: 32 of the unit vector (0.6, 0.8), which is
		// 30/50 and 40/50, then zero on lifting. A finger that never moves gives only the zero.
		Do("drag 100 100 130 140 1");
		Assert.Equal(33, heard.Count);
		Assert.All(heard.Take(32), v => Assert.Equal((0.6f, 0.8f), ((float)Math.Round(v.x, 3), (float)Math.Round(v.y, 3))));
		Assert.Equal(Vector3.zero, heard.Last());
		heard.Clear();
		Do("drag 100 100 100 100 1");
		Assert.Equal(new[] { Vector3.zero }, heard);
	}

	[Fact]
	public void TouchpadTellsRawMovementWhenNotNormalized()
	{
		Start("LevelSelection");
		CNTouchpad pad = UnityEngine.Object.FindObjectOfType<CNTouchpad>();
		pad.IsAlwaysNormalized = false;
		List<Vector3> heard = new List<Vector3>();
		pad.ControllerMovedEvent += heard.Add;
		Do("drag 100 100 130 140 1");
		// Without normalizing, each of the first 32 events carries (0.9375, 1.25), which is 30/32
		// and 40/32.
		Assert.All(heard.Take(32), v => Assert.Equal((0.9375f, 1.25f), (v.x, v.y)));
	}

	[Fact]
	public void CameraSwitchShowsOneObjectAndWraps()
	{
		// The name text follows the active camera. Only one of the three is findable at a time,
		// and three calls return to the first.
		Start("Sample");
		Assert.Equal("CameraA", Text("CameraName"));
		Do("call NextCamera");
		Assert.Equal("CameraB", Text("CameraName"));
		Assert.Equal(new[] { "CameraB" }, new[] { "CameraA", "CameraB", "CameraC" }.Where(n => Find(n) != null));
		Do("call NextCamera", "call NextCamera");
		Assert.Equal("CameraA", Text("CameraName"));
	}

	[Fact]
	public void EventSystemIsAddedOnlyWhereNoneIs()
	{
		Start("Sample");
		// Only a cloned event system exists at first. BuildScene is then wrapped to add one named
		// Own, and after the tap at (10, 10) reloads the scene, only Own remains.
		Assert.Equal(new[] { "EventSystem(Clone)" }, Host.Components<EventSystem>().Select(e => e.gameObject.name));
		Action<string> build = Host.BuildScene;
		Host.BuildScene = name => { build(name); new GameObject("Own").AddComponent<EventSystem>(); };
		Do("tap 10 10", "wait 0.1");
		Assert.Equal(new[] { "Own" }, Host.Components<EventSystem>().Select(e => e.gameObject.name));
	}

	[Fact]
	public void ClickOnLevelResetReloadsTheScene()
	{
		Start("Sample");
		Do("tap 10 10");
		// The tap at (10, 10) reloads Sample, so the load line appears twice; the Split piece
		// count minus 1 counts its occurrences.
		Assert.Equal(2, log.ToString().Split("scene loaded: Sample").Length - 1);
	}

	[Fact]
	public void MenuSceneLoaderInstantiatesItsMenu()
	{
		Start("Sample");
		Assert.NotNull(Find("Menu(Clone)").GetComponent<SceneAndURLLoader>());
	}

	[Fact]
	public void SceneAndUrlLoaderSwitchesThePauseMenuOffThenLoads()
	{
		Start("Sample");
		Do("call LoadURL http://localhost/");
		Assert.Contains("URL opened: http://localhost/", log.ToString());
		// SceneLoad, called with the time scale left at 0, sets it back to 1 before MainMenu
		// loads.
		Time.timeScale = 0f;
		Do("call SceneLoad MainMenu");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void ClickPlacesTheTargetOnASurface()
	{
		Start("Sample");
		// The ray hits a surface whose front face, its position minus half its depth, lies at z 8;
		// the target moves there and SetTarget is sent. A tap at (500, 500) misses every collider
		// and leaves the target where it was.
		Do("tap 50 60");
		Assert.Equal(new Vector3(50f, 60f, 8f), At("Target").position);
		Assert.Contains("SendMessage SetTarget", log.ToString());
		Do("tap 500 500");
		Assert.Equal(new Vector3(50f, 60f, 8f), At("Target").position);
	}

	[Fact]
	public void PlatformerMovesCrouchesAndJumpsOnce()
	{
		Start("Sample");
		// With Horizontal at 1, a 0.03 s wait moves the character 10/32, and LeftControl scales
		// that step by 0.36. Jump lifts it above 0 within 0.2 s, and it lands back at exactly 0
		// within 2 s.
		Do("axis Horizontal 1");
		float x = At("Character").position.x;
		Do("wait 0.03");
		Assert.Equal(x + 10f / 32f, At("Character").position.x, 4);
		x = At("Character").position.x;
		Do("key LeftControl");
		Assert.Equal(x + 0.36f * 10f / 32f, At("Character").position.x, 4);
		Do("axis Horizontal 0", "key Jump", "wait 0.2");
		Assert.True(At("Character").position.y > 0f);
		Do("wait 2");
		Assert.Equal(0f, At("Character").position.y);
	}
}

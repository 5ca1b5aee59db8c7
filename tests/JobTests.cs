using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of ../shared/jobs.md, each from cleared prefs and a fresh scene the
/// example builds, driven as its commands drive it.</summary>
public class JobTests
{
	static void Start(string scene)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Program.Start(scene);
	}

	[Fact]
	public void StartUpZeroesCountersKeepsScreenAwakeAndLoadsMainMenu()
	{
		PlayerPrefs.SetInt("CBGameOver", 2);
		Program.Start("Loading");
		foreach (string key in new[] { "LevelCB", "CBGameOver", "ACGameOver", "AdColony", "New" })
			Assert.Equal(0, PlayerPrefs.GetInt(key));
		Assert.Equal(-1, Screen.sleepTimeout);
		Program.Do("call LoadingBarMoment");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}

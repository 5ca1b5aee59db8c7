using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	[Fact]
	public void StartUpZeroesCountersKeepsScreenAwakeAndLoadsMainMenu()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("CBGameOver", 2);
		Host.BuildScene = name => new GameObject(name).AddComponent<Loading>();
		Host.Load("Loading");
		Host.Frame();
		foreach (string key in new[] { "LevelCB", "CBGameOver", "ACGameOver", "AdColony", "New" })
			Assert.Equal(0, PlayerPrefs.GetInt(key));
		Assert.Equal(-1, Screen.sleepTimeout);
		Object.FindObjectOfType<Loading>().LoadingBarMoment();
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}

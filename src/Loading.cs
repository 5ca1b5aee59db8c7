/*
 * Startup scene: zeroes the session ad and game-over counters, stops the screen sleeping (-1), and
 * LoadingBarMoment loads MainMenu.
 */
using UnityEngine;

public class Loading : MonoBehaviour

{
	public Canvas can;

	

	private void Start()
	{
		PlayerPrefs.SetInt("LevelCB", 0);
		PlayerPrefs.SetInt("CBGameOver", 0);
		PlayerPrefs.SetInt("ACGameOver", 0);
		PlayerPrefs.SetInt("AdColony", 0);
		PlayerPrefs.SetInt("New", 0);
		Screen.sleepTimeout = -1;
	}
	
	public void LoadingBarMoment()
	{
		
		Application.LoadLevel("MainMenu");
		print("Main Menu");
	}
}

/*
 * Runs the end-of-level screen. Start reads "Condition": 1 shows the win panel with score, an
 * optional rating prompt and a win counter, and 2 shows the lose panel with the lose sound and a
 * loss counter. The button handlers hide the named ad canvas child, show the loading object and
 * either load MainMenu or reload Level1 after a 3-second Invoke; Next first advances
 * LevelCondition and UnlockedLevel.
 */
using UnityEngine;

using UnityEngine.UI;

public class GameOver : MonoBehaviour

{
	public GameObject loading;
	
	public GameObject rateUs;
	
	public GameObject adCamera;
	
	public Text score;
	
	private AudioSource aud;
	
	public AudioClip gameLoseSound;
	
	public AudioClip click;
	

	private void Awake()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	
	private void Start()
	{
		GoogleAnalytics.instance.LogScreen (Application.loadedLevelName);
		this.aud = base.GetComponent<AudioSource>();
		click = Resources.Load("smooth_button_click26") as AudioClip; 
		// Child 5 of the win panel is hidden only at LevelCondition 20, the cap that Next applies
		// when unlocking.
		if (PlayerPrefs.GetInt("LevelCondition") == 20)
		{
			base.transform.GetChild(0).transform.GetChild(0).transform.GetChild(5).gameObject.SetActive(false);
		}
		else
		{
			base.transform.GetChild(0).transform.GetChild(0).transform.GetChild(5).gameObject.SetActive(true);
		}
		Debug.Log(PlayerPrefs.GetInt("LevelCondition") + " This is the LevelCondition in gameover");
		Debug.Log(PlayerPrefs.GetInt("UnlockedLevel") + " This is the UnlockedLevel in gameover");
		if (PlayerPrefs.GetInt("Condition") == 1)
		{
			if (PlayerPrefs.GetInt("RateUs") == 0)
			{
				this.rateUs.SetActive(true);
			}
			this.score.text = PlayerPrefs.GetInt("Score").ToString();
			base.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
			// Wins cycle CBGameOver through 0, 1, 2; reaching 3 resets it to 0. Example: stored 2
			// becomes 3, then 0. Loading.Start also zeroes it.
			PlayerPrefs.SetInt("CBGameOver", PlayerPrefs.GetInt("CBGameOver") + 1);
			if (PlayerPrefs.GetInt("CBGameOver") == 3)
			{
				PlayerPrefs.SetInt("CBGameOver", 0);
			}
			else
			{
			}
			// "New" goes from 0 to 1 on the first win after Loading.Start resets it.
			if (PlayerPrefs.GetInt("New") == 0)
			{
				PlayerPrefs.SetInt("New", 1);
			}
		}
		if (PlayerPrefs.GetInt("Condition") == 2)
		{
			base.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
			this.aud.PlayOneShot(gameLoseSound);
			// Losses cycle ACGameOver through 0, 1, 2 the same way.
			PlayerPrefs.SetInt("ACGameOver", PlayerPrefs.GetInt("ACGameOver") + 1);
			if (PlayerPrefs.GetInt("ACGameOver") == 3)
			{
				PlayerPrefs.SetInt("ACGameOver", 0);
			}
			else
			{
			}
		}
	}
	
	public void MainMenu()
	{
		ClickSound();
		GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
		this.loading.SetActive(true);
		Application.LoadLevel("MainMenu");
	}
	
	public void Restart()
	{
		ClickSound();
		GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
		this.loading.SetActive(true);
		// Invoke uses scaled time, so Delay2 runs 3 seconds later only while timeScale is nonzero.
		Invoke("Delay2",3f);
	}
	
	/// <summary>
	/// Example: on level 7 with 7 unlocked, both keys become 8. When replaying an earlier level
	/// only LevelCondition rises. At 20 of 20 nothing changes, so level 20 loads again.
	/// </summary>
	public void Next()
	{
		ClickSound();
		GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
		if (PlayerPrefs.GetInt("AdColony") == 0)
		{
			PlayerPrefs.SetInt("AdColony", 1);
		}
		this.loading.SetActive(true);
		if (PlayerPrefs.GetInt("LevelCondition") == PlayerPrefs.GetInt("UnlockedLevel"))
		{
			if (PlayerPrefs.GetInt("UnlockedLevel") < 20)
			{
				PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
				PlayerPrefs.SetInt("LevelCondition", PlayerPrefs.GetInt("LevelCondition") + 1);
			}
		}
		else if (PlayerPrefs.GetInt("LevelCondition") < PlayerPrefs.GetInt("UnlockedLevel"))
		{
			PlayerPrefs.SetInt("LevelCondition", PlayerPrefs.GetInt("LevelCondition") + 1);
		}
		Debug.Log(PlayerPrefs.GetInt("LevelCondition") + " This is the Next in gameover");
		Invoke("Delay",3f);
	}
	
	public void Facebook()
	{
		this.rateUs.SetActive(false);
	}
	
	/// <summary>
	/// Opens the store page and stores RateUs 1, so Start never shows the prompt again; Facebook
	/// only hides it.
	/// </summary>
	public void GooglePlay()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.snakegame");
		this.rateUs.SetActive(false);
		PlayerPrefs.SetInt("RateUs", 1);
	}
	
	/// <summary>
	/// Only plays the "Rate Us Go" animation; the prompt object stays active.
	/// </summary>
	public void Cross()
	{
		this.rateUs.GetComponent<Animation>().CrossFade("Rate Us Go");
	}

	private void ClickSound(){
		aud.PlayOneShot (click);
	}

	/// <summary>
	/// Delay and Delay2 do the same thing: show the interstitial, load Level1 and request the next
	/// ad.
	/// </summary>
	private void Delay()
	{		
		AdmobAd.Instance().ShowInterstitialAd();
		Application.LoadLevel("Level1");	
		AdmobAd.Instance().LoadInterstitialAd(false);
	}
	
	private void Delay2()
	{		
		AdmobAd.Instance().ShowInterstitialAd();
		Application.LoadLevel("Level1");	
		AdmobAd.Instance().LoadInterstitialAd(false);
	}
}

/*
 * Runs the main menu: sound toggle, control-scheme choice, quit prompt, external links and
 * starting play. Sound persists in the PlayerPrefs key "Sound" (0 on, 1 muted) and drives the
 * global AudioListener and the sound button's sprite. Control choice persists in "CarControl" as 0
 * steering, 1 tilt, 2 buttons, with only the matching object shown. Play shows the loading object,
 * and 3 seconds later an interstitial ad is shown and LevelSelection loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour 
{
	public GameObject soud;
	public GameObject loading;
	public GameObject steering;
	public GameObject tilt;
	public GameObject button;
	public GameObject quit;
	
	private AudioClip click;
	private AudioSource aud;
	private Sprite sou;
	private Sprite mut;

	void Awake()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	void Start () 
	{
		GoogleAnalytics.instance.LogScreen ("MainMenu");
		sou = Resources.Load<Sprite>("0222-05");
		mut = Resources.Load<Sprite>("0222-06");
		aud = GetComponent<AudioSource>();
		click = Resources.Load("smooth_button_click26") as AudioClip;

		// An unset key reads as 0, so sound starts on by default.
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			soud.GetComponent<UnityEngine.UI.Image>().overrideSprite = sou;
			AudioListener.pause = false;
			AudioListener.volume = 1;
		}
		else
		{
			soud.GetComponent<UnityEngine.UI.Image>().overrideSprite = mut;
			AudioListener.pause = true;
			AudioListener.volume = 0;
		}
	}

	void Update()
	{
		// The Android back button arrives as Escape, so it opens the quit confirmation.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			quit.SetActive(true);
			ClickSound ();
		}
	}

	public void Play()
	{
		ClickSound ();
		loading.SetActive(true);
		GameObject.Find("ZenmerexGames_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
		// Invoke calls by method name, so renaming LoadLevelSelection would silently stop the
		// scene load.
		Invoke("LoadLevelSelection",3f);		
	}

	public void MoreGames()
	{
		ClickSound ();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Maker");
	}

	public void Sound()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			PlayerPrefs.SetInt("Sound",1);
			soud.GetComponent<UnityEngine.UI.Image>().overrideSprite = mut;
			AudioListener.pause = true;
			AudioListener.volume = 0;
		}
		else
		{
			PlayerPrefs.SetInt("Sound",0);
			soud.GetComponent<UnityEngine.UI.Image>().overrideSprite = sou;
			AudioListener.pause = false;
			AudioListener.volume = 1;

			// Played only in the unmuting branch, since the muted branch pauses the listener.
			ClickSound ();
		}
	}

	public void Setting()
	{
		// Child index 2 of this object is taken as the settings panel, so reordering children
		// changes what opens.
		transform.GetChild(2).gameObject.SetActive(true);
	}

	public void SettingClose()
	{
		transform.GetChild(2).gameObject.SetActive(false);
	}

	public void Steering()
	{
		PlayerPrefs.SetInt("CarControl",0);
		steering.SetActive(true);
		tilt.SetActive(false);
		button.SetActive(false);
	}

	public void Telt()
	{
		PlayerPrefs.SetInt("CarControl",1);
		steering.SetActive(false);
		tilt.SetActive(true);
		button.SetActive(false);
	}

	public void ButtonContol()
	{
		PlayerPrefs.SetInt("CarControl",2);
		steering.SetActive(false);
		tilt.SetActive(false);
		button.SetActive(true);
	}

	public void Yes()
	{
		ClickSound ();
		Application.Quit ();
	}

	public void No()
	{
		ClickSound ();
		quit.SetActive (false);
	}

	public void Facebook()
	{
		ClickSound ();
		Application.OpenURL ("https://www.facebook.com/examplegamemaker/?fref=ts");
	}

	public void PlayStore()
	{
		ClickSound ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.snakegame");
	}

	private void ClickSound() {
		aud.PlayOneShot (click);
	}


	#region AdMob
	/// <summary>
	/// Shows the already loaded interstitial before switching scenes, then requests the next one.
	/// </summary>
	void LoadLevelSelection()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		Application.LoadLevel("LevelSelection");
		AdmobAd.Instance().LoadInterstitialAd(false);
	}
	#endregion
}

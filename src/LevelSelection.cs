/*
 * Level picker scene. Start makes sure UnlockedLevel is at least 1 and hides child 0 on each
 * unlocked level object. Each frame the levels strip is clamped to x between -75 and 0 and
 * scrolled by the "xaxis" PlayerPrefs value. Clicks are found by raycast from the mouse:
 * mouse-down, when the static flag is true, goes to buttonUpFunction, and mouse-up goes to
 * buttonUpExtraFunction. A chosen unlocked level is written to Level and LevelCondition before
 * Level1 loads.
 */
using System.Collections;

using UnityEngine;

public class LevelSelection : MonoBehaviour

{
	public GameObject leftButton;
	
	public GameObject rightButton;
	
	public GameObject page1;
	
	public GameObject page2;
	
	/// <summary>
	/// Entry i stands for level i+1; Start indexes up to UnlockedLevel-1, which GameOver.Next can
	/// raise to 20.
	/// </summary>
	public GameObject[] Levels;

	public TextMesh RaceLeftText;

	public GameObject backButton;
	
	public GameObject nextButton;
	
	public GameObject loading;

	public TextMesh earning;
	
	public int pageNo;

	public int levelNum = 1;
	
	private int level_1_races_count = 5;
	
	private int level_2_races_count = 8;
	
	private int level_3_races_count = 12;
	
	private int level_4_races_count = 15;
	
	private int level_5_races_count = 20;

	private RaycastHit hit;

	private Ray myRay;

	private int unlockLevelNum;

	public GameObject lockDialog;

	public GameObject lockDialogOkButton;

	public Transform navi_Bars;

	/// <summary>
	/// Starts false; mouse-down handling runs only while it is true.
	/// </summary>
	public static bool flag = false;
	
	private AudioSource aud;

	private AudioClip click;

	public Transform levels;
	

	private void Start()
	{
		print(PlayerPrefs.GetInt("LevelCondition")+" UnlockLevel");
		print(PlayerPrefs.GetInt("UnlockedLevel")+" Coundion");
		aud = GetComponent<AudioSource> ();
		click = Resources.Load("smooth_button_click26")as AudioClip;
		GoogleAnalytics.instance.LogScreen ("LevelSelection");
		// Clears a stale stick value so the strip does not drift on entry.
		PlayerPrefs.SetFloat("xaxis", 0f);
		// 0 means the key was never stored, so level 1 is opened on first run.
		if(PlayerPrefs.GetInt("UnlockedLevel") == 0){
			PlayerPrefs.SetInt("UnlockedLevel",1);
			unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
		}
		
		else{
			unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
		}for (int i = 0;i<PlayerPrefs.GetInt("UnlockedLevel");i++){
			Levels[i].transform.GetChild(0).gameObject.SetActive(false);
		}PlayerPrefs.SetInt("racer", 0);
		
		pageNo = 1;
		levelNum = 1;
		this.unlockLevels(this.unlockLevelNum);
	}

	
	private void Update()
	{
		// The clamp runs before the Translate, so one frame's xaxis step can overshoot the range
		// and is pulled back on the next frame.
		if (levels.transform.localPosition.x <= -75f)
		{
			levels.transform.localPosition = new Vector3(-75f, levels.transform.localPosition.y, levels.transform.localPosition.z);
		}
		if (levels.transform.localPosition.x >= 0f)
		{
			levels.transform.localPosition = new Vector3(0f, levels.transform.localPosition.y, levels.transform.localPosition.z);
		}
		if (levels.transform.localPosition.x >= -75f && levels.transform.localPosition.x <= 0f)
		{
			levels.transform.Translate(PlayerPrefs.GetFloat("xaxis"), 0f, 0f);
		}
		// Clicks count only on frames when the ray hits a collider, and setButtons also runs only
		// then.
		this.myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(this.myRay, out this.hit))
		{
			if (Input.GetMouseButtonDown(0) && flag)
			{
				this.buttonUpFunction(this.hit);
			}
			if (Input.GetMouseButtonUp(0))
			{
				this.buttonUpExtraFunction(this.hit);
			}
			this.setButtons();
		}
		// GetKey is true on every frame the key is held, so a new coroutine starts on each such
		// frame.
		if (Input.GetKey(KeyCode.Escape))
		{
			loading.SetActive(true);
			GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
			StartCoroutine("waitandplay1");

		}
	
	}
	
	/// <summary>
	/// After 0.1 s hides the ad canvas child, shows loading and loads Level1.
	/// </summary>
	private IEnumerator waitandload()
	{
		yield return new WaitForSeconds(0.1f);
		loading.SetActive(true);
		GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
		Application.LoadLevel("Level1");
	}
	

	
	/// <summary>
	/// Handles mouse-up: the back button goes to MainMenu and the lock dialog OK button hides the
	/// dialog.
	/// </summary>
	private void buttonUpExtraFunction(RaycastHit mhit)
	{
		if (mhit.collider.gameObject == this.backButton.gameObject)
		{
			ClickSound();
			this.loading.gameObject.SetActive(true);
			GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
			StartCoroutine("waitandplay1");
		}
		if (mhit.collider.gameObject == this.lockDialogOkButton.gameObject)
		{
			this.lockDialog.SetActive(false);
		}
	}
	
	/// <summary>
	/// The level number is stored even for a locked level, but the scene loads only if it is
	/// unlocked. Example: with unlockLevelNum 3, clicking Levels[4] saves LevelCondition 5 and
	/// stays on this screen.
	/// </summary>
	private void buttonUpFunction(RaycastHit mhit)
	{
		for (int i = 0; i < this.Levels.Length; i++)
		{
			if (mhit.collider.gameObject == this.Levels[i].gameObject)
			{	
				ClickSound();	
				setLevelDefault();
				levelNum = i+1;
				Debug.Log("Level Number "+levelNum+" is Clicked ");
				PlayerPrefs.SetInt("Level", this.levelNum);
				PlayerPrefs.SetInt("LevelCondition", this.levelNum);
				print(PlayerPrefs.GetInt("LevelCondition"));
				if (this.unlockLevelNum >= this.levelNum)
				{
					loading.SetActive(true);
					GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
					Application.LoadLevel("Level1");
					loading.SetActive(true);
				}
				else
				{
					
					
				}
			}
		}
		// The page buttons only set pageNo, which setButtons reads.
		if (mhit.collider.gameObject == this.leftButton.gameObject)
		{	
			pageNo = 1;
		}
		if (mhit.collider.gameObject == this.rightButton.gameObject)
		{
			pageNo = 2;
		}
		// Clears the sprites on RaceLeftText children 0 to 2 and its text, then hides the dialog.
		if (mhit.collider.gameObject == lockDialogOkButton.gameObject)
		{
			RaceLeftText.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
			RaceLeftText.gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
			RaceLeftText.gameObject.transform.GetChild(2).GetComponent<SpriteRenderer>().enabled = false;
			lockDialog.gameObject.SetActive(false);
			this.RaceLeftText.text = string.Empty;
		}
		if (mhit.collider.gameObject == backButton.gameObject)
		{
			loading.gameObject.SetActive(true);
			GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
			StartCoroutine("waitandplay1");
		}
		// levelNum starts at 1, so Next loads unless a locked level was clicked last.
		if (mhit.collider.gameObject == this.nextButton.gameObject && this.unlockLevelNum >= this.levelNum)
		{	
			
			loading.SetActive(true);
			GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
			StartCoroutine("waitandplay");
		}
		else
		{
			
		}
	}
	
	private void unlockLevels(int num)
	{
	}
	
	/// <summary>
	/// Sets Level to 1; buttonUpFunction overwrites it right after the call.
	/// </summary>
	private void setLevelDefault()
	{
		

		PlayerPrefs.SetInt("Level", 1);
		for (int i = 0; i < this.Levels.Length; i++)
		{
			int num = i + 1;
		}
	}
	
	private IEnumerator waitandplay()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
		loading.SetActive(true);
		Application.LoadLevel("Level1");
	
	}
	/// <summary>
	/// WaitForSeconds uses scaled time; after 0.1 s this loads MainMenu.
	/// </summary>
	private IEnumerator waitandplay1()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
		loading.SetActive(true);
		Application.LoadLevel("MainMenu");
	
	}
	
	public void setButtons()
	{
		if (this.pageNo == 1)
		{
			
		}
		if (this.pageNo == 2)
		{
			
		}
	}

	private void ClickSound(){
		aud.PlayOneShot (click);
	}
}

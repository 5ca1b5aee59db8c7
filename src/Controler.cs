/*
 * Drives the player snake in a level scene. Stick axes are read each frame from the PlayerPrefs
 * keys "xaxis" and "yaxis" and turned into an Animator "Move" value plus a yaw turn, and
 * OnAnimatorMove then moves the body by the Animator "Speed" value. Start freezes time, zeroes the
 * axes, drops the snake at a random spot and picks a skin from the "LevelCondition" level number.
 * Trigger contacts wake tagged prey and exits put them back to sleep, while Pause, Resume,
 * MainMenu, Restart and Ok switch canvas children by index, mute or unmute audio and set
 * Time.timeScale.
 */
using UnityEngine;

using UnityEngine.UI;

public class Controler : MonoBehaviour

{
	
	/// <summary>
	/// Played through the AudioSource that Start adds; Start reloads click from Resources,
	/// replacing any Inspector value.
	/// </summary>
	public AudioClip bite;
	public AudioClip moveS;
	public AudioClip click;

	/// <summary>
	/// Skins chosen by level band in Start, which can index entries 0 to 4, so five are needed.
	/// </summary>
	public Material[] snakeMaterial;

	/// <summary>
	/// Axis thresholds: a straight move needs one axis past limitY while the other stays within
	/// plus or minus limitX.
	/// </summary>
	public float limitX;

	public float limitY;

	/// <summary>
	/// Degrees per second, scaled by Time.deltaTime: speedRotateAngle for diagonal input,
	/// speedRotateAngleA for pure sideways input.
	/// </summary>
	public float speedRotateAngle;

	public float speedRotateAngleA;

	private float lifeRatio;

	public Animator anim;

	private float b1;

	private float b2;

	private float b3;

	private float x;

	private float y;

	private int itration;

	private AudioSource aud;

	private GameObject muzzlePosition;

	private GameObject canvas;
	private GameObject cnJoyStick;

	/// <summary>
	/// Requests an interstitial load and raises the main camera's far clip plane to 5000 so distant
	/// scenery is drawn.
	/// </summary>
	private void Awake()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		GameObject.Find("Main Camera").GetComponent<Camera>().farClipPlane = 5000f;
	}
	
	private void Start()
	{


		GoogleAnalytics.instance.LogScreen( Application.loadedLevelName + PlayerPrefs.GetInt("LevelCondition"));
		// Gameplay stays frozen until Ok or Resume sets timeScale back to 1.
		Time.timeScale = 0f;
		// Clears stick values left from an earlier scene so the snake does not steer on its own at
		// start.
		PlayerPrefs.SetFloat("xaxis", 0f);
		PlayerPrefs.SetFloat("yaxis", 0f);
		this.anim = base.GetComponent<Animator>();
		this.aud = base.gameObject.AddComponent<AudioSource>();
		// Random spawn with x in [-30, 30], z in [-50, 40] and y fixed at 0.1; OnCollisionEnter
		// reuses the same range.
		base.transform.localPosition = new Vector3(Random.Range(-30f, 30f), 0.1f, Random.Range(-50f, 40f));
		this.canvas = GameObject.Find("Canvas");
		this.cnJoyStick = GameObject.Find("CNControlCamera");
		click = Resources.Load("smooth_button_click26") as AudioClip; 
		// Levels 1–4 use material 0, 5–8 material 1, 9–12 material 2, 13–16 material 3, and
		// anything else, including 0 and 17 or more, material 4. Example: LevelCondition 10 fails
		// the first two tests and passes >8 && <13, so snakeMaterial[2] is used.
		if (PlayerPrefs.GetInt("LevelCondition") > 0 && PlayerPrefs.GetInt("LevelCondition") < 5)
		{
			base.transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().material = this.snakeMaterial[0];
			return;
		}
		if (PlayerPrefs.GetInt("LevelCondition") > 4 && PlayerPrefs.GetInt("LevelCondition") < 9)
		{
			base.transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().material = this.snakeMaterial[1];
			return;
		}
		if (PlayerPrefs.GetInt("LevelCondition") > 8 && PlayerPrefs.GetInt("LevelCondition") < 13)
		{
			base.transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().material = this.snakeMaterial[2];
			return;
		}
		if (PlayerPrefs.GetInt("LevelCondition") > 12 && PlayerPrefs.GetInt("LevelCondition") < 17)
		{
			base.transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().material = this.snakeMaterial[3];
			return;
		}
		base.transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().material = this.snakeMaterial[4];
	}
	
	private void Update()
	{
		// Keeps only yaw each frame so collisions cannot tip the snake over.
		base.transform.localEulerAngles = new Vector3(0f, base.transform.localEulerAngles.y, 0f);
		if (Input.GetButtonDown("Jump"))
		{
			this.anim.SetTrigger("Attack");
		}
		this.x = PlayerPrefs.GetFloat("xaxis");
		this.y = PlayerPrefs.GetFloat("yaxis");
		// First matching branch wins. Example with limitX and limitY both 0.3: x 0.1, y 0.8 gives
		// Move 1 with no turn.
		if (this.y > this.limitY && this.x <= this.limitX && this.x >= -this.limitX)
		{
			this.anim.SetFloat("Move", 1f);
		}
		else if (this.y < -this.limitY && this.x <= this.limitX && this.x >= -this.limitX)
		{
			this.anim.SetFloat("Move", -1f);
		}
		else if (this.x > this.limitY && this.y <= this.limitX && this.y >= -this.limitX)
		{
			this.anim.SetFloat("Move", 1f);
			base.transform.Rotate(Vector3.up, this.speedRotateAngleA * Time.deltaTime);
		}
		else if (this.x < -this.limitY && this.y <= this.limitX && this.y >= -this.limitX)
		{
			this.anim.SetFloat("Move", 1f);
			base.transform.Rotate(Vector3.up, -this.speedRotateAngleA * Time.deltaTime);
		}
		else if (this.y > this.limitY && this.x > this.limitX && this.x > -this.limitX)
		{
			this.anim.SetFloat("Move", 1f);
			base.transform.Rotate(Vector3.up, this.speedRotateAngle * Time.deltaTime);
		}
		else if (this.y > this.limitY && this.x < -this.limitX && this.x < this.limitX)
		{
			this.anim.SetFloat("Move", 1f);
			base.transform.Rotate(Vector3.up, -this.speedRotateAngle * Time.deltaTime);
		}
		else if (this.y < -this.limitY && this.x > this.limitX && this.x > -this.limitX)
		{
			this.anim.SetFloat("Move", -1f);
			base.transform.Rotate(Vector3.up, -this.speedRotateAngle * Time.deltaTime);
		}
		else if (this.y < -this.limitY && this.x < -this.limitX && this.x < this.limitX)
		{
			this.anim.SetFloat("Move", -1f);
			base.transform.Rotate(Vector3.up, this.speedRotateAngle * Time.deltaTime);
		}
		else if (this.x == 0f || this.y == 0f)
		{
			this.anim.SetFloat("Move", 0f);
		}
		if (PlayerPrefs.GetInt("FireButton") == 1)
		{
		}
	}
	
	/// <summary>
	/// Translates along local forward or back by Speed times deltaTime, with the sign of Move
	/// picking the direction; Move 0 means no motion, and while timeScale is 0 deltaTime is 0 too.
	/// </summary>
	private void OnAnimatorMove()
	{
		if (this.anim.GetFloat("Move") > 0f)
		{
			base.transform.Translate(Vector3.forward * Time.deltaTime * this.anim.GetFloat("Speed"), Space.Self);
			return;
		}
		if (this.anim.GetFloat("Move") < 0f)
		{
			base.transform.Translate(Vector3.back * Time.deltaTime * this.anim.GetFloat("Speed"), Space.Self);
		}
	}
	
	/// <summary>
	/// Follows the fixed child path 0, 1, 0 to an Attack component and calls Die on the PreyGround
	/// of its tempCol, so tempCol must hold a prey object when this runs.
	/// </summary>
	public void AttackMoment()
	{
		base.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<Attack>().tempCol.GetComponent<PreyGround>().Die();

		this.aud.PlayOneShot(bite);
	}
	public void ScrolingMoment()
	{		
		this.aud.PlayOneShot(moveS);
	}
	
	/// <summary>
	/// Hitting anything tagged "Wall" teleports the snake to a fresh random spawn point.
	/// </summary>
	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Wall")
		{
			base.transform.localPosition = new Vector3(Random.Range(-30f, 30f), 0.1f, Random.Range(-50f, 40f));
		}
	}
	
	/// <summary>
	/// Prey only simulate near the snake: entering the trigger enables PreyGround and Animator and
	/// makes the Rigidbody dynamic, and OnTriggerExit undoes all three. Tags must match these
	/// spellings exactly.
	/// </summary>
	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Snail" || col.gameObject.tag == "Spider" || col.gameObject.tag == "Squrial" || col.gameObject.tag == "Worm" || col.gameObject.tag == "Frog" || col.gameObject.tag == "Rat" || col.gameObject.tag == "Turtle" || col.gameObject.tag == "Loabster" || col.gameObject.tag == "Cockroach")
		{
			col.gameObject.GetComponent<PreyGround>().enabled = true;
			col.gameObject.GetComponent<Animator>().enabled = true;
			col.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		}
	}
	
	private void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Snail" || col.gameObject.tag == "Spider" || col.gameObject.tag == "Squrial" || col.gameObject.tag == "Worm" || col.gameObject.tag == "Frog" || col.gameObject.tag == "Rat" || col.gameObject.tag == "Turtle" || col.gameObject.tag == "Loabster" || col.gameObject.tag == "Cockroach")
		{
			col.gameObject.GetComponent<PreyGround>().enabled = false;
			col.gameObject.GetComponent<Animator>().enabled = false;
			col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
		}
	}
	
	/// <summary>
	/// Canvas children are picked by index (2 hidden, 5 shown), so reordering them changes which
	/// panels toggle. Audio is paused and muted and time frozen.
	/// </summary>
	public void Pause()
	{
		GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(true);
		canvas.transform.GetChild(2).gameObject.SetActive(false);
		canvas.transform.GetChild(5).gameObject.SetActive(true);
		cnJoyStick.gameObject.SetActive (false);
		AudioListener.pause = true;
		AudioListener.volume = 0f;
		Time.timeScale = 0f;
	}
	
	/// <summary>
	/// Audio is restored only when "Sound" is 0, so 0 is the sound-on value here.
	/// </summary>
	public void Resume()
	{
		GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
		Time.timeScale = 1f;
		canvas.transform.GetChild(5).gameObject.SetActive(false);
		cnJoyStick.gameObject.SetActive (true);
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		// Plays after audio is unpaused; with sound off the listener stays paused.
		ClickSound();
	}
	
	/// <summary>
	/// Shows the second-to-last canvas child, then loads the MainMenu scene at once.
	/// </summary>
	public void MainMenu()
	{
		GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
		Time.timeScale = 1f;
		canvas.transform.GetChild(canvas.transform.childCount-2).gameObject.SetActive(true);
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		ClickSound();
		Application.LoadLevel("MainMenu");		
	}
	
	/// <summary>
	/// Invoke runs on scaled time, so timeScale must be 1 first or Delay would never fire; Delay
	/// runs 3 seconds later.
	/// </summary>
	public void Restart()
	{
		GameObject.Find("WelbeVel_ha_Canvas").transform.GetChild(0).gameObject.SetActive(false);
		Time.timeScale = 1f;
		canvas.transform.GetChild(canvas.transform.childCount-2).gameObject.SetActive(true);
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}
		ClickSound();
		Invoke("Delay",3f);
	}
	
	/// <summary>
	/// Shows the interstitial, reloads Level1 and requests the next ad.
	/// </summary>
	private void Delay()
	{		
		AdmobAd.Instance().ShowInterstitialAd();
		Application.LoadLevel("Level1");	
AdmobAd.Instance().LoadInterstitialAd(false);
	}
	
	/// <summary>
	/// Starts play after the frozen Start by restoring timeScale and hiding canvas child 2, the
	/// same panel Pause hides.
	/// </summary>
	public void Ok()
	{
		Time.timeScale = 1f;
		canvas.transform.GetChild(2).gameObject.SetActive(false);
		ClickSound();
	}

	private void ClickSound(){
		aud.PlayOneShot (click);
	}

}

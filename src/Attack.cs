/*
 * Scores the player's hunting on contact with prey and ends the level once the goal chosen by the
 * stored LevelCondition preference is met. Start reads that preference once to write the mission
 * text on the Canvas and, for target levels, show a prey sprite and counter. OnCollisionEnter then
 * adds points by prey tag, retags the prey, updates counters and texts, and tests the same
 * preference's goal. When the goal holds, it shows a Canvas child and schedules GameOverScene
 * three seconds later, which sets the Condition preference and loads the GameOver scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Attack : MonoBehaviour
{
	/// <summary>
	/// Transform of the object named Canvas; every UI element below is reached by child index under
	/// it, so reordering the Canvas children changes which element each lookup finds.
	/// </summary>
	Transform can;
	/// <summary>
	/// Running total shown on screen, found at child 0 of Canvas child 0.
	/// </summary>
	Text score;
	/// <summary>
	/// Shows the points of the latest hit; it is set and activated on each scoring collision and is
	/// never deactivated by this class.
	/// </summary>
	Text hitScore;
	/// <summary>
	/// Text under Canvas child 2 that receives the level's goal sentence in Start.
	/// </summary>
	Text missionStatement;

	/// <summary>
	/// Loaded from Resources by name on each Squrial hit, not once in Start.
	/// </summary>
	AudioClip squrialSound;
	AudioClip spiderSound;
	/// <summary>
	/// Taken from this same object in Start; PlayOneShot needs it, so the object must carry an
	/// AudioSource.
	/// </summary>
	AudioSource aud;

	/// <summary>
	/// Points gained this level, starting at the int default of 0; levels 1 to 5 compare it with
	/// their thresholds.
	/// </summary>
	int leveScore;

	public Animator anim;
	/// <summary>
	/// Last prey object touched, overwritten on each prey collision.
	/// </summary>
	public GameObject tempCol;
	/// <summary>
	/// Tag the prey had before it was retagged; levels 6 to 13 compare it with their target tag.
	/// </summary>
	string temColPre;

	/// <summary>
	/// Per-tag hit counters, each raised by one prey branch; squ, frg, rap, lob, spi, tur and cock
	/// drive the goals of levels 14 to 20.
	/// </summary>
	int squ,frg,spi,rap,tur,cock,lob,gano,snp;

	//Sprites
	public Sprite gulari;
	/// <summary>
	/// Sprites set in the Inspector; Start places one of them on the Image of Canvas child 3 for
	/// levels 6 to 20.
	/// </summary>
	public Sprite mamdak;
	public Sprite makri;
	public Sprite coha;
	public Sprite kachwa;
	public Sprite cook;
	public Sprite kakra;
	public Sprite kachokoma;
	public Sprite nail;
	/// <summary>
	/// Runs once: resets the counters and the Score preference, caches the Canvas texts and audio
	/// source, shows Canvas child 2, then sets up the UI for the current LevelCondition. A value
	/// outside 1 to 20, including 0 when the preference was never set, leaves the mission text as
	/// authored, and no goal branch ever matches in OnCollisionEnter.
	/// </summary>
	void Start ()
	{
		// Counters restart at zero whenever the component starts, so goals count only hits made in
		// this run.
		squ=frg=spi=rap=tur=cock=lob=gano=snp=0;
		// Cleared before any hit, because OnCollisionEnter writes the running total to this same
		// key.
		PlayerPrefs.SetInt("Score",0);
		can=GameObject.Find("Canvas").transform;
		score =  can.GetChild(0).transform.GetChild(0).GetComponent<Text>();
		hitScore= can.GetChild(1).GetComponent<Text>();
		aud = GetComponent<AudioSource>();
		missionStatement=can.GetChild(2).transform.GetChild(1).GetComponent<Text>();
		// Child 2 holds missionStatement, so it is shown for every level.
		can.GetChild(2).gameObject.SetActive(true);
		// Levels 1 to 5 are score goals; only the text is set here and the thresholds are checked
		// on each hit.
		if (PlayerPrefs.GetInt("LevelCondition") == 1) {
			print ("Hunt a animal to stay alive");
			missionStatement.text="Hunt animals to stay alive and score above 25";
		} 
		else if (PlayerPrefs.GetInt("LevelCondition") == 2) {
			print ("Hunt animals to stay alive");
			missionStatement.text="Hunt animals to stay alive and score above 40";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 3) {
			print ("Hunt animals to stay alive");
			missionStatement.text="Hunt animals to stay alive and score above 50";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 4) {
			print ("Hunt animals to stay alive");
			missionStatement.text="Hunt animals to stay alive and score above 60";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 5) {
			print ("Hunt animals to stay alive");
			missionStatement.text="Hunt animals to stay alive and score above 80";
		}

		else if (PlayerPrefs.GetInt("LevelCondition") == 6) {
			// Levels 6 to 13 each want one prey: Canvas child 3 shows that prey's sprite, and its
			// two text children, the counter pair used by levels 14 to 20, are hidden.
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=kachokoma;
			can.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
			can.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
			print ("Hunt a worm to stay alive");
			missionStatement.text="Hunt a Worm to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 7) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=gulari;
			can.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
			can.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
			print ("Hunt a squrial to stay alive");
			missionStatement.text="Hunt a Squirrel to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 8) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=coha;
			can.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
			can.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
			print ("Hunt a rat to stay alive");
			missionStatement.text="Hunt a Rat to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 9) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=kakra;
			can.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
			can.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
			print ("Hunt a lobster to stay alive");
			missionStatement.text="Hunt a Lobster to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 10) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=kachwa;
			can.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
			can.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
			print ("Hunt a turtle to stay alive");
			missionStatement.text="Hunt a Turtle to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 11) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=makri;
			can.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
			can.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
			print ("Hunt a spider to stay alive");
			missionStatement.text="Hunt a Spider to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 12) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=nail;
			can.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
			can.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
			print ("Hunt a snail to stay alive");
			missionStatement.text="Hunt a Snail to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 13) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=cook;
			can.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
			can.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
			print ("Hunt a cockroach to stay alive");
			missionStatement.text="Hunt a Cockroach to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 14) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=gulari;
			// Levels 14 to 20 want a number of one prey: child 3's first text shows hits so far
			// and the second the needed total, here 0 of 2.
			can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text="0";
			can.GetChild(3).transform.GetChild(1).GetComponent<Text>().text="/2";
			print ("Hunt 2 squrial to stay alive");
			missionStatement.text="Hunt 2 Squirrel to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 15) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=mamdak;
			can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text="0";
			can.GetChild(3).transform.GetChild(1).GetComponent<Text>().text="/2";
			print ("Hunt 2 frog to stay alive");
			missionStatement.text="Hunt 2 Frog to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 16) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=coha;
			can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text="0";
			// Levels 16 and 20 need 3 hits; the other counter levels need 2.
			can.GetChild(3).transform.GetChild(1).GetComponent<Text>().text="/3";
			print ("Hunt 3 rat to stay alive");
			missionStatement.text="Hunt 3 Rat to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 17) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=kakra;
			can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text="0";
			can.GetChild(3).transform.GetChild(1).GetComponent<Text>().text="/2";
			print ("Hunt 2 lobster to stay alive");
			missionStatement.text="Hunt 2 Lobster to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 18) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=makri;
			can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text="0";
			can.GetChild(3).transform.GetChild(1).GetComponent<Text>().text="/2";
			print ("Hunt 2 spider to stay alive");
			missionStatement.text="Hunt 2 Spider to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 19) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=kachwa;
			can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text="0";
			can.GetChild(3).transform.GetChild(1).GetComponent<Text>().text="/2";
			print ("Hunt 2 turtle to stay alive");
			missionStatement.text="Hunt 2 Turtle to stay alive";
		}
		else if (PlayerPrefs.GetInt("LevelCondition") == 20) {
			can.GetChild(3).gameObject.SetActive(true);
			can.GetChild(3).GetComponent<Image>().overrideSprite=cook;
			can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text="0";
			can.GetChild(3).transform.GetChild(1).GetComponent<Text>().text="/3";
			print ("Hunt 3 cockroach to stay alive");
			missionStatement.text="Hunt 3 Cockroach to stay alive";
		}
	}

	/// <summary>
	/// Called by physics when this object's collider touches another. Any child of a PreyGround
	/// object turns the player toward it and fires the Attack trigger, even one already retagged.
	/// The prey's own tag then picks the points and counter, and retagging it to Useless means a
	/// second touch matches no branch and adds nothing, though the goal check and the Score save
	/// still run.
	/// </summary>
	void OnCollisionEnter (Collision col)
	{
		// Only the parent's tag decides whether this is prey; a root-level object has no parent and is not.
		if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.tag == "PreyGround") {
			transform.LookAt (col.gameObject.transform);
			tempCol = col.gameObject; 
			anim.SetTrigger ("Attack");
			if (col.gameObject.tag == "Snail") {
				// The real tag is saved before it is overwritten, because the single-target checks
				// below read temColPre, not the object's tag.
				temColPre = col.gameObject.tag;
				// Retagging stops the same prey from scoring twice.
				col.gameObject.tag = "Useless";
				leveScore += 10;
				score.text = leveScore.ToString ();
				hitScore.text="10";
				snp++;
				hitScore.gameObject.SetActive(true);
			} 
			else if (col.gameObject.tag == "Spider") {
				// PlayOneShot lets this clip overlap any sound already playing on the source.
				spiderSound = Resources.Load ("spider ok ogg") as AudioClip;
				aud.PlayOneShot (spiderSound);
				temColPre = col.gameObject.tag;
				col.gameObject.tag = "Useless";
				leveScore += 25;
				score.text = leveScore.ToString ();
				spi++;
				// Only level 18 shows the Spider count on screen; in other levels spi still
				// counts.
				if (PlayerPrefs.GetInt("LevelCondition") == 18) {
					can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text=spi.ToString();
				}
				hitScore.text="25";
				hitScore.gameObject.SetActive(true);
			} 
			else if (col.gameObject.tag == "Squrial") {
				squrialSound = Resources.Load ("squirrel ogg") as AudioClip;
				aud.PlayOneShot (squrialSound);
				temColPre = col.gameObject.tag;
				col.gameObject.tag = "Useless";
				leveScore += 30;
				score.text = leveScore.ToString ();
				squ++;
				if (PlayerPrefs.GetInt("LevelCondition") == 14) {
					can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text=squ.ToString();
				}
				hitScore.text="30";
				hitScore.gameObject.SetActive(true);
			} 
			else if (col.gameObject.tag == "Worm") {
				temColPre = col.gameObject.tag;
				col.gameObject.tag = "Useless";
				leveScore += 5;
				score.text = leveScore.ToString ();
				hitScore.text="5";
				gano++;
				hitScore.gameObject.SetActive(true);
			}  
			else if (col.gameObject.tag == "Frog") {
				temColPre = col.gameObject.tag;
				col.gameObject.tag = "Useless";
				leveScore += 25;
				score.text = leveScore.ToString ();
				frg++;
				if (PlayerPrefs.GetInt("LevelCondition") == 15) {
					can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text=frg.ToString();
				}
				hitScore.text="25";
				hitScore.gameObject.SetActive(true);
			}
			else if (col.gameObject.tag == "Rat") {
				temColPre = col.gameObject.tag;
				col.gameObject.tag = "Useless";
				leveScore += 30;
				score.text = leveScore.ToString ();
				rap++;
				if (PlayerPrefs.GetInt("LevelCondition") == 16) {
					can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text=rap.ToString();
				}
				hitScore.text="30";
				hitScore.gameObject.SetActive(true);
			} 
			else if (col.gameObject.tag == "Turtle") {
				temColPre = col.gameObject.tag;
				col.gameObject.tag = "Useless";
				
				leveScore += 15;
				score.text = leveScore.ToString ();
				tur++;
				if (PlayerPrefs.GetInt("LevelCondition") == 19) {
					can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text=tur.ToString();
				}

				hitScore.text="15";
				hitScore.gameObject.SetActive(true);
			} 
			else if (col.gameObject.tag == "Loabster") {
				temColPre = col.gameObject.tag;
				col.gameObject.tag = "Useless";
				
				leveScore += 25;
				score.text = leveScore.ToString ();
				lob++;
				if (PlayerPrefs.GetInt("LevelCondition") == 17) {
					can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text=lob.ToString();
				}
				hitScore.text="25";
				hitScore.gameObject.SetActive(true);
			} 
			else if (col.gameObject.tag == "Cockroach") {
				temColPre = col.gameObject.tag;
				col.gameObject.tag = "Useless";
				
				leveScore += 10;
				score.text = leveScore.ToString ();
				cock++;
				if (PlayerPrefs.GetInt("LevelCondition") == 20) {
					can.GetChild(3).transform.GetChild(0).GetComponent<Text>().text=cock.ToString();
				}
				hitScore.text="10";
				hitScore.gameObject.SetActive(true);
			}
			else if (col.gameObject.tag == "Bat") {
				temColPre = col.gameObject.tag;
				col.gameObject.tag = "Useless";
				
				leveScore += 25;
				score.text = leveScore.ToString ();
				hitScore.text="25";
				hitScore.gameObject.SetActive(true);
			}

			// Score levels need strictly more than the threshold: on level 2, a Spider (25) then a
			// Frog (25) give 50 > 40 and end the level, while exactly 40 would not. The check runs
			// on every prey collision, so once the goal holds, each later prey touch schedules
			// GameOverScene again.
			if (PlayerPrefs.GetInt ("LevelCondition") == 1) {
                if (leveScore > 25) {
					// Counted from the end, so this is the third-last Canvas child whatever the
					// total; it appears at once while the scene change waits 3 seconds.
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					// Invoke calls the method by name, so renaming GameOverScene stops this call
					// without a compile error.
					Invoke ("GameOverScene", 3f);
				}
			} 
			else if (PlayerPrefs.GetInt ("LevelCondition") == 2) {
				if (leveScore > 40) {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 3) {
				if (leveScore > 50) {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 4) {
				if (leveScore > 60) {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 5) {
				if (leveScore > 80) {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);

				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 6) {
				// Compares the tag saved before retagging, since the prey's tag is already Useless
				// at this point.
				if (temColPre == "Worm") {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);

				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 7) {
				if (temColPre == "Squrial") {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 8) {
				if (temColPre == "Rat") {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 9) {
				if (temColPre == "Loabster") {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 10) {
				if (temColPre == "Turtle") {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 11) {
				if (temColPre == "Spider") {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 12) {
				if (temColPre == "Snail") {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 13) {
				if (temColPre == "Cockroach") {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}

			else if (PlayerPrefs.GetInt ("LevelCondition") == 14) {
				// Counter levels end at the required count: on level 14, the first Squrial hit
				// sets squ to 1 and the second to 2, and 2 >= 2 ends the level.
				if (squ>=2) {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 15) {
				if (frg>=2) {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			
			else if (PlayerPrefs.GetInt ("LevelCondition") == 16) {
				if (rap>=3) {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 17) {
				if (lob>=2) {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 18) {
				if (spi>=2) {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 19) {
				if (tur>=2) {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
			else if (PlayerPrefs.GetInt ("LevelCondition") == 20) {
				if (cock>=3) {
					can.GetChild(can.childCount-3).gameObject.SetActive(true);
					Invoke ("GameOverScene", 3f);
				}
			}
		}
 		// Sits outside the prey check, so every collision, prey or not, writes the running total
 		// to the Score preference.
 		PlayerPrefs.SetInt ("Score",leveScore);

	}

	/// <summary>
	/// Runs three seconds after a goal is met: sets the Condition preference to 1, shows the
	/// second-last Canvas child and loads the GameOver scene by name, which must be in the build's
	/// scene list.
	/// </summary>
	void GameOverScene ()
	{
		PlayerPrefs.SetInt ("Condition", 1);
		can.GetChild(can.childCount-2).gameObject.SetActive(true);
		Application.LoadLevel ("GameOver");
		print ("GoodJob");
	}
}

/*
 * Counts down total_time seconds from Start in a minutes:seconds Text label. Each frame it saves
 * the elapsed or full time to "waqt" according to the "cond" key, and at 0:00 it stores
 * "Condition" 2 and loads GameOver.
 */
using UnityEngine;
using UnityEngine.UI;

public class time_time : MonoBehaviour {

	public float total_time;
	float goal_time;
	int seconds;
	int minutes;
	Text	waqt;

	Transform can;

	void Start()
	{
		goal_time = Time.time + total_time;
		waqt = GetComponent<Text> ();
		can = GameObject.Find ("Canvas").transform;
	}

	void Update()
	{	
		int time = (int)(goal_time - Time.time);
		minutes =	time/ 60;
		seconds = time % 60;

		if (minutes == 0 && seconds == 0) 
		{
			PlayerPrefs.SetInt("Condition",2);
			can.GetChild (can.childCount - 2).gameObject.SetActive (true);	
			Application.LoadLevel ("GameOver");
			print ("BadJob");
		}
		// Seconds are not zero-padded: 65 seconds left shows as 1:5.
		waqt.text= minutes.ToString()+":"+seconds.ToString();

		if(PlayerPrefs.GetInt("cond")==1 || PlayerPrefs.GetInt("cond")==2)
		{
			PlayerPrefs.SetInt("waqt",(int)-(time - total_time));
		}
		else if(PlayerPrefs.GetInt("cond")==3)
		{
			PlayerPrefs.SetInt("waqt",(int)total_time);
		}
	}
}

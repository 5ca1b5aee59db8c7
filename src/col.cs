/*
 * While a "ttr"-tagged collider is inside this trigger, sets LevelSelection.flag and scales this
 * object to 3; on exit, clears the flag and restores scale 2.
 */
using UnityEngine;

public class col : MonoBehaviour {

	void Start () {
	
	}
		
	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "ttr") 
		{
			LevelSelection.flag= true;
			transform.localScale = new Vector3 (3, 3, 3);
		}
	}
	void OnTriggerExit(Collider coll)
	{
		if (coll.gameObject.tag == "ttr") 
		{
			transform.localScale = new Vector3 (2.0f, 2.0f, 2.0f);
			LevelSelection.flag= false;
		}
	}
}

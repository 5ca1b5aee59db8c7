/*
 * After the first frame ends, creates the assigned EventSystem prefab if the scene still has no
 * EventSystem.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemChecker : MonoBehaviour 
{
	public GameObject eventSystem;
	IEnumerator Start()
	{
		yield return new WaitForEndOfFrame ();
		if(!FindObjectOfType<EventSystem>())
		{
			Instantiate(eventSystem);
		}
	}
}

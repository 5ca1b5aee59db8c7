/*
 * Every ten seconds after Start, deactivates each direct child of this object without destroying
 * it.
 */
using UnityEngine;

public class CCleaner : MonoBehaviour {

	// Use this for initialization
	void Start () {

		InvokeRepeating("Recycle", 10.0f, 10.0f);

	}
	
	void Recycle () {
	
		if (transform.childCount > 0) {

			foreach(Transform child in GetComponentInChildren<Transform>())
			{

				child.gameObject.SetActive(false);
			}
		}

	}
}

/*
 * Moves the object along its own forward axis at the Animator's "Speed" parameter rate.
 */
using UnityEngine;

public class Bat : MonoBehaviour {

	private Animator anim;
	void Start () {
		anim = GetComponent<Animator> ();
	}

	void OnAnimatorMove()
	{
		// Step is Speed times frame time, e.g. 2 × 0.5 = 1 unit.
		transform.Translate (Vector3.forward*Time.deltaTime*anim.GetFloat("Speed"), Space.Self);	
	}
}

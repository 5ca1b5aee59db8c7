/*
 * Moves the object along world forward each animation step, at the Animator's Speed parameter.
 */
using UnityEngine;

public class Butterfly : MonoBehaviour {

	Animator anim;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();		
	}
	

	void OnAnimatorMove () {
		transform.Translate(Vector3.forward * Time.deltaTime * anim.GetFloat("Speed"), Space.World);
	}

}

/*
 * Moves a prey along its own heading at the Animator's "Speed", alternating moving phases of a
 * random 10–25 seconds with 5-second idles, and plays its sound only while moving. Die stops both
 * timers and moves it under the WareHouse object. A second later it freezes the Rigidbody and
 * disables the Animator and this script.
 */
using UnityEngine;

public class PreyGround : MonoBehaviour 
{
	private Animator anim;
	private Transform wareHouse;
	private AudioSource aud;
	private float randomBehaviour;
	private int counter;

	void Start () 
	{
		anim = GetComponent<Animator>();
		wareHouse = GameObject.Find ("WareHouse").transform;
		aud = GetComponent<AudioSource> ();

		anim.SetBool ("Move",true);
		// Integer Random.Range excludes its maximum, so the starting heading is 1 to 349 degrees.
		transform.localEulerAngles = new Vector3 (0,Random.Range (1,350),0);

		// Chosen once, so every moving phase of this prey lasts this same length.
		randomBehaviour = Random.Range (10f,25f);
		Invoke ("PreyBehaviourIdle", randomBehaviour);
	}

	void OnAnimatorMove () 
	{
		// This replaces root motion. Each frame it moves the animator's Speed times the frame time
		// along the prey's own heading.
		transform.Translate (Vector3.forward * Time.deltaTime * anim.GetFloat ("Speed"), Space.Self);
	}

	public void Die() 
	{
		print ("I am killed");
		anim.SetTrigger ("Die");
		transform.SetParent (wareHouse);
		GetComponent<AudioSource> ().enabled = false;
		CancelInvoke ("PreyBehaviourIdle");
		CancelInvoke ("PreyBehaviourMove");
		Invoke ("RigidBodyFreez",1f);
	}

	void OnCollisionStay(Collision col)
	{
		if((col.gameObject.transform.parent != null && col.gameObject.transform.parent.tag == "PreyGround") || col.gameObject.tag == "Waldfl" 
			|| (col.gameObject.transform.parent != null && col.gameObject.transform.parent.tag == "Useless") || col.gameObject.name == "Snakdfde")
		{
			// Turns 20 degrees and nudges 0.5 along local z each physics step the contact lasts,
			// so the prey works its way clear.
			Rotate ();
			transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, 
												   transform.localPosition.z+0.5f);
		}

		if(col.gameObject.tag == "Wall")
		{
			// Counts wall contacts over the prey's whole life: the first four turn it around, and
			// any later one teleports it within x -30..30, z -50..40.
			counter ++;
			if(counter <5)
			{
				transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y+180, 0);
				transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, 
													   transform.localPosition.z+0.5f);
			}
			else
			{
				transform.localPosition = new Vector3 (Random.Range (-30f, 30f), 0.5f, Random.Range (-50f, 40f));
			}
		}
	}

	void Rotate()
	{
		transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y + 20, 0);
	}

	void PreyBehaviourIdle()
	{
		anim.SetBool ("Move", false);
		aud.enabled = false;

		Invoke ("PreyBehaviourMove", 5f);
	}

	void PreyBehaviourMove()
	{
		anim.SetBool ("Move", true);
		aud.enabled = true;
		Invoke ("PreyBehaviourIdle", randomBehaviour);
	}

	void RigidBodyFreez()
	{
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		GetComponent<Animator> ().enabled = false;
		GetComponent<PreyGround> ().enabled = false;
	}
}

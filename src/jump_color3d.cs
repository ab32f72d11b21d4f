/*
 * Turns a mouse click or tap on this object's collider into a jump of the object tagged Player,
 * with a sound and a jump_up animation trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class jump_color3d : MonoBehaviour {

	Rigidbody rb;
	public float up_speed;
	Animator anim_player;
	public AudioSource jumpSound;
	// Use this for initialization
	void Start () {

		rb = GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ();
		anim_player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator> ();
	}


	void OnMouseDown()
	{	
	
			// TestPlayer.move_up gates the impulse, so a click while jumping is not allowed does
			// nothing.
			if (TestPlayer.move_up) {

			if (PlayerPrefs.GetInt ("sound") == 0) {
				jumpSound.Play ();
				print ("jump sound  " + jumpSound.isPlaying);

			}
			rb.AddForce (Vector3.up * up_speed, ForceMode.Impulse);
		

			anim_player.SetTrigger ("jump_up");
		
			}
	}
		// Update is called once per frame
		void Update () {

		print (Physics.gravity);
	}
}

/*
 * Applies an upward impulse and a jump_up animation trigger when the object is clicked, but only
 * if stop_jump and player_move3d_help.move_up both hold. The character that jumps is the one named
 * by PlayerPrefs PlayerSelected, either 1 or 2.
 */
using UnityEngine;

public class jump_bw_3d_help : MonoBehaviour {
	
	public GameObject motu,patlu;
	Rigidbody rb1,rb2;
	
	public static bool stop_jump;
	public static bool playerJumped;
	RaycastHit hit;
	public float up_speed;
	
	public AudioSource jumpSound;
	
	float delay;
	bool one_click;
	bool timer_running;
	float timer_for_double_click;

	public static bool stop_doubleClick;

	private Animator motuAnim, patluAnim;

	void Start () {
		delay = 0.5f;
		stop_doubleClick = false;
		stop_jump = true;
		playerJumped = false;
		// Only the selected character's Rigidbody and Animator are cached. For any other value
		// both stay null, and clicks do nothing because OnMouseDown checks the same key.
		if (PlayerPrefs.GetInt ("PlayerSelected") == 1) {

			rb1 = motu.GetComponent<Rigidbody>();	
			motuAnim = motu.GetComponent<Animator>();
		}
		else if (PlayerPrefs.GetInt ("PlayerSelected") == 2) {		
			rb2 = patlu.GetComponent<Rigidbody>();	
			patluAnim = patlu.GetComponent<Animator>();
		}	
	}
	public void OnMouseDown(){

		if (stop_jump && player_move3d_help.move_up) {
			
			if (PlayerPrefs.GetInt ("sound") == 0) {
				jumpSound.Play();
			}
			if (PlayerPrefs.GetInt ("PlayerSelected") == 1) {
				// An impulse adds up_speed at once, divided by the body's mass, on each click that
				// passes the check.
				rb1.AddForce (Vector3.up * up_speed, ForceMode.Impulse);
				motuAnim.SetTrigger("jump_up");
				playerJumped = true;
			} 
			else if (PlayerPrefs.GetInt ("PlayerSelected") == 2) {
				rb2.AddForce (Vector3.up * up_speed, ForceMode.Impulse);
				patluAnim.SetTrigger("jump_up");
				playerJumped = true;
			}
			
		}

	}
	
	void Update (){

	}
	
	
}

/*
 * Handles taps on the jump control. A single press gives the character chosen by the
 * PlayerSelected preference an upward impulse and a jump_up animation trigger. Two presses within
 * half a second can switch on JetPower.isPower. Static flags let other scripts block jumping and
 * the double press.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class jump_bw_3d : MonoBehaviour
{
	public GameObject motu, patlu;
	Rigidbody rb1;
	Rigidbody rb2;
	RaycastHit hit;
	public float up_speed;
	Animator motuAnim;
	Animator patluAnim;
	public AudioSource jumpSound;

	/// <summary>
	/// These are static so player_move3d can block the double press during the help sequence; Start
	/// resets both.
	/// </summary>
	public static bool stop_jump, stop_doubleClick;

	bool one_click = false;
	bool timer_running;
	float timer_for_double_click, delay;

	void Start ()
	{
		delay = 0.5f;
		stop_doubleClick = false;
		stop_jump = true;
		// Only the chosen character's Rigidbody and Animator are cached; for any other
		// PlayerSelected value none are, and OnMouseDown then applies no force.
		if (PlayerPrefs.GetInt ("PlayerSelected") == 1) {
			rb1 = motu.GetComponent<Rigidbody> ();
			motuAnim = motu.GetComponent<Animator> ();
		} else if (PlayerPrefs.GetInt ("PlayerSelected") == 2) {
			rb2 = patlu.GetComponent<Rigidbody> ();
			patluAnim = patlu.GetComponent<Animator> ();
		}
	}

	public void OnMouseDown ()
	{
		// Jumps only while stop_jump is true, no jet power is active and player_move3d reports
		// contact with a platform.
		if (stop_jump && !JetPower.isPower && player_move3d.move_up == true) {
			if (PlayerPrefs.GetInt ("sound") == 0) {
				jumpSound.Play ();
			}
			if (PlayerPrefs.GetInt ("PlayerSelected") == 1) {
				rb1.AddForce (Vector3.up * up_speed, ForceMode.Impulse);
				motuAnim.SetTrigger ("jump_up");
			} else if (PlayerPrefs.GetInt ("PlayerSelected") == 2) {
				rb2.AddForce (Vector3.up * up_speed, ForceMode.Impulse);
				patluAnim.SetTrigger ("jump_up");
			}
		}
	}

	void Update ()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (!JetPower.isPower) {
			// The ray is tested against this object's own collider, and the name check counts the
			// press only when this object is named jump.
			if (Input.GetMouseButtonDown (0) && GetComponent <Collider> ().Raycast (ray, out hit, 100.0f) && hit.collider.gameObject.name == "jump") {
				// The first press opens the window; a second press before it lapses, e.g. at 0.3 s
				// against the 0.5 s delay, turns jet power on if Save_Samosa is above zero and no
				// respawn or try-again is under way.
				if (!one_click) {
					one_click = true;
					timer_for_double_click = Time.time;
				} else {
					one_click = false;
					if (PlayerPrefs.GetInt ("Save_Samosa") > 0 && !stop_doubleClick && !player_move3d.isRespawn && !Respawning.isTryAgainCall) {
						JetPower.onlyOnceFlg = true;
						JetPower.isPower = true;
					}
				} 
			}
 
			// A window older than delay is dropped, so the next press opens a new one.
			if (one_click && Time.time - timer_for_double_click > delay) {
				one_click = false;
			}           

		}
	}

}

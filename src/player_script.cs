/*
 * Space flips the sprite vertically and switches world gravity between plus and minus 100 on y,
 * which is applied each frame. Resting on a platform tagged with a colour other than the sprite's,
 * or touching a boundary or a black object, stops platform_script and plays the fail animation.
 * Reaching the endpoint hides the player and triggers the win animator.
 */
using UnityEngine;

public class player_script : MonoBehaviour {

	Rigidbody rb;
	SpriteRenderer spr;
	public Sprite red;
	public Sprite blue;
	public Sprite green;
	bool player_down;
	int count;
	public float up_speed;
	public float jump_force;
	public float jump_speed;
	float resetJumpForce;
	Animator anim,anim1;
	Vector3 up_gravity;
	Vector3 down_gravity;
	// Use this for initialization
	void Start () {
		// Start sets platform_script's static stop_platform flag true, and each failure path below
		// sets it false.
		platform_script.stop_platform = true;
		rb = GetComponent<Rigidbody> ();
		spr = GetComponent<SpriteRenderer> ();
		player_down = true;
		count = 1;
		up_gravity = new Vector3 (0, 100, 0);
		down_gravity = new Vector3 (0, -100, 0);
		anim = GameObject.FindGameObjectWithTag ("win").GetComponent<Animator> ();
		anim1 = GameObject.Find ("levelfailed").GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Space)) {
			count++;
			if (count % 2 == 0) {
				print ("up arrow");
				player_down = false; spr.flipY = true;
			} else {
				player_down = true;
				spr.flipY = false;
			}
		}

		if (!player_down) {
			print ("up");
			Physics.gravity = up_gravity;
			print (" " + Physics.gravity);
		}
		if (player_down) {
			Physics.gravity = down_gravity;
			print ("down");
			print ("__________________" + Physics.gravity);
		}
	}
		
	void OnCollisionStay(Collision col)
	{
		// The colour is known only by comparing the sprite asset with the red, blue and green
		// fields, so any other sprite never fails on colour.
		if (spr.sprite == red) {
			print (spr.sprite.name);
			if (col.gameObject.tag == "blue" || col.gameObject.tag == "green") {
				print (col.gameObject.tag);
				// Forcing player_down makes the next Update set gravity back to -100.
				player_down = true;
				platform_script.stop_platform=false;
				print("game over");
				anim1.SetTrigger ("down");
			}
		}

		if (spr.sprite == blue) {
			if (col.gameObject.tag == "red" || col.gameObject.tag == "green") {
				platform_script.stop_platform=false;
				player_down = true;
				print("game over");
				anim1.SetTrigger ("down");
			}
		}
		if (spr.sprite == green) {
			if (col.gameObject.tag == "blue" || col.gameObject.tag == "red") {
				platform_script.stop_platform=false;
				player_down = true;
				print("game over");
				anim1.SetTrigger ("down");

			}
		}

	}
	void OnCollisionExit()
	{
	}
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "boundary") {
			platform_script.stop_platform=false;
			anim1.SetTrigger ("down");
			player_down = true;
		}
		if (col.gameObject.tag == "black") {
			platform_script.stop_platform=false;
			print("game over");
			anim1.SetTrigger ("down");
		}
		if (col.gameObject.tag == "endpoint") {
			platform_script.stop_platform=false;
			gameObject.SetActive (false);
			// The win animator is found by its win tag in Start, and here it gets the down
			// trigger, not the windown trigger that TestBallMove uses.
			anim.SetTrigger ("down");
		}

	}

}

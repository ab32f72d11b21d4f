/*
 * Space flips the character between upright and inverted by alternating two animator triggers, and
 * each frame sets world gravity to plus or minus 100 on y to match. Touching a boundary plays the
 * level-failed animation and forces gravity back down.
 */
using UnityEngine;

public class New_Player : MonoBehaviour {

	int count;
	Animator anim;
	Animator anim1;
	Animator anim2;
	bool isGround;
	bool player_down;
	Vector3 up_gravity;
	Vector3 down_gravity;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		up_gravity = new Vector3 (0, 100, 0);
		down_gravity = new Vector3 (0, -100, 0);
		player_down = true;
		count = 1;
		anim1 = GameObject.Find ("levelfailed").GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Space)) {
			count++;
			// count starts at 1, so the first press makes it 2 and turns the player up.
			if (count % 2 == 0) {
				print ("up arrow");
				anim.SetTrigger ("upRotation");
				player_down = false;
				print (anim.gameObject.name);
			} else {
				anim.SetTrigger ("downRotation");
				player_down = true;	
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
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "boundary") {
			platform_script.stop_platform=false;
			anim1.SetTrigger ("down");
			player_down = true;
		}
	}

}

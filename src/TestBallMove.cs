/*
 * Moves the player between floor and ceiling. Space turns off gravity and applies an up or down
 * impulse in turn, and check remembers the direction. On contact the ball is snapped flush against
 * the surface. Touching a black object, a boundary or a wrong-colour object stops every platform
 * type and plays the fail animation, while reaching the endpoint hides the ball and plays the win
 * animation.
 */
using UnityEngine;

public class TestBallMove : MonoBehaviour {

	int count;
	public Renderer  myRenderer;
	int check;
	int value_of_color;
	public float up_speed;
	public float down_speed;
	Rigidbody rb;
	Vector3 col_point;
	float offset_up;
	float offset_down;
	Animator player_anim;
	Animator levelfail_anim;
	Animator levelwin_anim;
	// Use this for initialization
	void Start () {
		count = 1;
		rb = GetComponent<Rigidbody> ();
		player_anim = GetComponent<Animator> ();
		rb.useGravity = true;
		levelfail_anim = GameObject.Find ("levelfailed").GetComponent<Animator> ();
		levelwin_anim = GameObject.FindGameObjectWithTag ("win").GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update () {

		// Gravity stays off after the first press, so from then on movement comes only from the
		// impulses.
		if (Input.GetKeyDown (KeyCode.Space)) {
			rb.useGravity = false;
			count++;
			if (count % 2 == 0) {
				print ("up arrow");
				rb.AddForce (Vector3.up * up_speed, ForceMode.Impulse);
				player_anim.SetTrigger ("moveup");
				check = 1;
			} else {
				print ("down arrow");
				rb.AddForce (Vector3.down * down_speed, ForceMode.Impulse);
				player_anim.SetTrigger ("movedown");
				check = 2;
			}
		}
	
	}

	void OnCollisionEnter(Collision col)
	{
		// Only the first contact point is used to place the ball.
		ContactPoint contact = col.contacts [0];

		col_point = contact.point;
		print (col_point);

		// Example: a contact at y 5 against an object with y scale 2 puts the ball at y 4 when
		// moving up, or at y 6 when moving down. Either check or TestJump.check can select a
		// branch, so both branches can run, and the later one wins.
		if (check == 1 || TestJump.check==1) {
			offset_up = col_point.y - ((col.transform.localScale.y) / 2);
			print ("offset up value  " + offset_up);
			transform.position = new Vector3 (transform.position.x, offset_up, transform.position.z);
		}
		if (check == 2 || TestJump.check==2) { 
			offset_down = col_point.y + ((col.transform.localScale.y) / 2);
			print ("offset down value  " + offset_down);
			transform.position = new Vector3 (transform.position.x, offset_down, transform.position.z);
		}


		// Five separate classes each hold a static stop_platform flag, and all five are set false
		// together.
		if (col.gameObject.tag == "black") {
			platform_script.stop_platform = false;
			Platform1.stop_platform = false;
			Platform9.stop_platform = false;
			Platform5.stop_platform = false;
			Platform6.stop_platform = false;
			print ("game over");
			levelfail_anim.SetTrigger ("down");

		}
		if (col.gameObject.tag == "endpoint") {

			platform_script.stop_platform = false;
			Platform1.stop_platform = false;
			Platform9.stop_platform = false;
			Platform5.stop_platform = false;
			Platform6.stop_platform = false;
			gameObject.SetActive (false);
			levelwin_anim.SetTrigger ("windown");
		}

	}
	void OnCollisionStay(Collision col)
	{
		value_of_color = PlayerPrefs.GetInt ("color_value");

		// The first branch whose condition holds decides the colour. The saved color_value, the
		// texture name or button3d.color_value is each enough on its own. Touching either of the
		// other two colour tags then fails the level.
		if (value_of_color == 1||myRenderer.material.mainTexture.name=="fox yellow"||button3d.color_value==1) {
			if (col.gameObject.tag == "red" || col.gameObject.tag == "green") {
				print ("yellow");
				platform_script.stop_platform = false;
				Platform1.stop_platform = false;
				Platform9.stop_platform = false;
				Platform5.stop_platform = false;
				Platform6.stop_platform = false;
				levelfail_anim.SetTrigger ("down");
			}
		} else if (value_of_color == 2 ||myRenderer.material.mainTexture.name=="foxRed"||button3d.color_value==2) {
			if (col.gameObject.tag == "yellow" || col.gameObject.tag == "green") {
				platform_script.stop_platform = false;
				Platform1.stop_platform = false;
				Platform9.stop_platform = false;
				Platform5.stop_platform = false;
				Platform6.stop_platform = false;
				print ("blue");
				levelfail_anim.SetTrigger ("down");
			}
		} else if (value_of_color == 3 ||myRenderer.material.mainTexture.name=="fox green"||button3d.color_value==3) {
			if (col.gameObject.tag == "red" || col.gameObject.tag == "yellow") {
				platform_script.stop_platform = false;
				Platform1.stop_platform = false;
				Platform9.stop_platform = false;
				Platform5.stop_platform = false;
				Platform6.stop_platform = false;
				print ("green");
				levelfail_anim.SetTrigger ("down");
			}
		}

	}

	void OnTriggerEnter(Collider col)
	{
		// This reacts to trigger colliders tagged boundary, and it also sets Platform5.flg.
		if (col.gameObject.tag == "boundary") {
			platform_script.stop_platform=false;
			levelfail_anim.SetTrigger ("down");
			Platform5.flg = true;
			Platform1.stop_platform = false;
			Platform9.stop_platform = false;
			Platform5.stop_platform = false;
			Platform6.stop_platform = false;
		}

	}
}

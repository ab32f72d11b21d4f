using UnityEngine;

/// <summary>
/// The static check tells TestBallMove which way the last tap flipped: 1 up, 2 down.
/// </summary>
public class TestJump : MonoBehaviour {
	int count;
	public static int check;
	public float up_speed;
	public float down_speed;
	Rigidbody rb;
	public Animator motuAnim;
	public Animator patluAnim;

	// Use this for initialization
	void Start () {
		rb = GameObject.FindGameObjectWithTag ("Player").GetComponent <Rigidbody> ();
		count = 1;
	}
	void OnMouseDown()
	{
			rb.useGravity = false;
			// count starts at 1, so the first tap is even and flips up.
			count++;

			if (count % 2 == 0) {
				print ("up arrow");
				rb.AddForce (Vector3.up * up_speed,ForceMode.Impulse);
				// Only the animator for the selected character gets the trigger; other values
				// trigger neither.
				if (PlayerPrefs.GetInt ("PlayerSelected") == 1) {
					motuAnim.SetTrigger ("moveup");
				} else if (PlayerPrefs.GetInt ("PlayerSelected") == 2) {
					patluAnim.SetTrigger ("moveup");
				}
				check = 1;
			} else {
				print ("down arrow");
			rb.AddForce (Vector3.down * down_speed,ForceMode.Impulse);
				if (PlayerPrefs.GetInt ("PlayerSelected") == 1) {
					motuAnim.SetTrigger ("movedown");
				} else if (PlayerPrefs.GetInt ("PlayerSelected") == 2) {
					patluAnim.SetTrigger ("movedown");
				}
				check = 2;
			}
	}
	// Update is called once per frame
	void Update () {
			
	}
}

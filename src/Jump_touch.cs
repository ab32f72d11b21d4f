using UnityEngine;

public class Jump_touch : MonoBehaviour {

	int count;
	bool player_down;//player move down
	Vector3 up_gravity, down_gravity;
	Animator anim;

	// Use this for initialization
	void Start () {
		player_down = true;
		anim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
		// Starts odd so the first tap makes it 2 and flips up; every later tap alternates
		// direction.
		count = 1;
		up_gravity = new Vector3 (0,300,0);
		down_gravity = new Vector3 (0, -20f,0);
	}

	//gameObject up or Down
	void OnMouseDown()
	{
		count++;

		if (count % 2 == 0)
		{
			anim.SetTrigger ("moveup");
			print ("up arrow");
			player_down = false;
	   
		} else {
			anim.SetTrigger ("movedown");
			player_down = true;
		
		}
	}

	// Update is called once per frame
	void Update () {
	
		if (!player_down){
			print ("up");
			// Physics.gravity is global, so every Rigidbody in the scene flips with the player.
			Physics.gravity=up_gravity;
		}
		if (player_down) {
			print ("down");
			Physics.gravity = down_gravity;
			print ("__________________" + Physics.gravity);
		}
	}
}

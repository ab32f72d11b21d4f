/*
 * Clicking this object's collider gives the object tagged "Player" an upward impulse of up_speed,
 * but only while Move_Player.move_up is true.
 */
using UnityEngine;

public class Jump : MonoBehaviour {

	Rigidbody rb;
	public float up_speed;

	void Start () {
		rb = GameObject.FindGameObjectWithTag ("Player").GetComponent <Rigidbody> ();
	}
	void OnMouseDown ()
	{
		if (Move_Player.move_up == true) {
			print ("move up");
			rb.AddForce (Vector3.up * up_speed, ForceMode.Impulse);
			Move_Player.move_up = true;
			print (GameObject.FindGameObjectWithTag ("Player").GetComponent <BoxCollider> ().enabled);
		}
}
	void Update () {
	
	}
}

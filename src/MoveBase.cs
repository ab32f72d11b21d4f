/*
 * Slides the object left along x at 5 world units per second, once per physics step.
 */
using UnityEngine;

public class MoveBase : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		transform.position = new Vector3 (transform.position.x - 5f * Time.deltaTime, transform.position.y, transform.position.z);
	}
}

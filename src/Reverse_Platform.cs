/*
 * While the static stop_platform flag stays true, moves this object right along x at displace_by
 * units per second. Start resets the flag to true.
 */
using UnityEngine;

public class Reverse_Platform : MonoBehaviour {

	public static bool stop_platform;
	public float displace_by;

	void Start () {

		stop_platform = true;

	}
	
	// Update is called once per frame
	void Update () {

		if (stop_platform==true) {

			transform.position = new Vector3 (transform.position.x + (displace_by * Time.deltaTime), transform.position.y, transform.position.z);
		}
	}
}

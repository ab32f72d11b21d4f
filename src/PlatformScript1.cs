using UnityEngine;

public class PlatformScript1 : MonoBehaviour {

	/// <summary>
	/// Static, so one flag drives every PlatformScript1; any instance starting resets it to true.
	/// </summary>
	public static bool stop_platform;
	public float displace_by;

	// Use this for initialization
	void Start () {
		stop_platform = true;
	}

	// Update is called once per frame
	void Update () {
		if (stop_platform==true) {

			// Moves left by displace_by units per second, opposite to Reverse_Platform.
			transform.position = new Vector3 (transform.position.x - (displace_by * Time.deltaTime), transform.position.y, transform.position.z);
		}
	}
}

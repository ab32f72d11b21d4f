/*
 * While stop_platform is true, moves its object left by the shared move_distance per second, which
 * Script2 raises over time. It destroys the object once x reaches -200.
 */
using UnityEngine;

public class script_platform : MonoBehaviour
{
	public static float move_distance;
	public static bool stop_platform;
		
	void Start ()
	{
		stop_platform = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(stop_platform)
		{
			transform.position = new Vector3(transform.position.x-move_distance*Time.deltaTime,transform.position.y,transform.position.z);
			
			if(transform.position.x<=-200)
			{
				Destroy(gameObject);
			}
		}
	}
}

using UnityEngine;

/// <summary>
/// Generic tutorial platform. True means moving, and Pause_Forward clears the flag to pause it.
/// </summary>
public class platform_script : MonoBehaviour 
{
	public static bool stop_platform;
	public float displace_by;

	// Use this for initialization
	void Start () 
	{
		stop_platform=true;	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(stop_platform)
		{
			transform.position = new Vector3(transform.position.x-displace_by*Time.deltaTime,transform.position.y,transform.position.z);
		}
	}
}

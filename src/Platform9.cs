/*
 * Scrolls this platform left each frame while the static stop_platform is true. Start sets that
 * flag and Pause_Forward toggles it. Start also resets the static hint3down, which Pause_Forward
 * checks before pausing.
 */
using UnityEngine;

public class Platform9 : MonoBehaviour 
{
	public float displace_by;
	private Vector3 hand_pos;
	public static bool stop_platform;
	public static bool flg;
	public static bool hint3down;
	Animator hint2_anim,hand_anim,hint3_anim;
	AudioSource buttonSound;


	// Use this for initialization
	void Start ()
	{
		buttonSound = GameObject.Find("ButtonSound").GetComponent<AudioSource>();
		stop_platform = true;
		hint3down=false;
		hint3_anim = GameObject.FindGameObjectWithTag ("hint3").GetComponent<Animator> ();
		flg=false;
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

/*
 * Scrolls this platform left. Once it passes x -30, while hint4_stop is stored as 0 and the ball
 * hasn't failed, it halts scrolling and jumping and drops the hint4 panel. hint1_moveup lifts the
 * panel and saves hint4_stop as 1. Its start_again coroutine restarts motion after one second and
 * only then clears hint4down.
 */
using UnityEngine;
using System.Collections;     

public class Platform6 : MonoBehaviour 
{
	public float displace_by;
	private Vector3 hand_pos;
	public static bool stop_platform;
	/// <summary>
	/// flg is static, so Start resets it on each scene load. It keeps the hint from firing twice
	/// within one load.
	/// </summary>
	public static bool flg,hint4down;
	Animator hint4_anim,hand_anim;
	AudioSource buttonSound;

	// Use this for initialization
	void Start ()
	{
		buttonSound = GameObject.Find("ButtonSound").GetComponent<AudioSource>();
		stop_platform = true;
		hint4down=false;
		hint4_anim = GameObject.FindGameObjectWithTag ("hint4").GetComponent<Animator> ();
		hand_anim = GameObject.FindGameObjectWithTag ("hand_blue").GetComponent<Animator> ();
		flg=false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(stop_platform)
		{
			transform.position = new Vector3(transform.position.x-displace_by*Time.deltaTime,transform.position.y,transform.position.z);
		}
		if(transform.position.x<-30 && PlayerPrefs.GetInt("hint4_stop")==0 && !flg && !Ball_move.isfailed)
		{
			stop_platform = false;
			hint4down =true;
			hint4_anim.SetTrigger ("hintdown");
			Ball_jump.stop_jump=false;
			flg=true;
		}
	}
	public void hint1_moveup()
	{
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			buttonSound.Play();
			print (" pause button sound  " + buttonSound.isPlaying);
		}
		stop_platform=false;
		Ball_jump.stop_jump=false;
		hint4_anim.SetTrigger ("hintup");
		StartCoroutine (start_again ());
		PlayerPrefs.SetInt("hint4_stop",1);
	}
	IEnumerator start_again()
	{
		
		yield return new WaitForSeconds (1);
		
		stop_platform=true;
		Ball_jump.stop_jump=true;
		// hint4down is cleared last, so Pause_Forward keeps refusing to pause during the
		// one-second wait.
		hint4down=false;
		
	}
}

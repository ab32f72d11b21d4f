/*
 * Scrolls this platform left. The first time it passes x -50, while hint1_stop is stored as 0 and
 * the ball hasn't failed, it halts scrolling and jumping and drops the hint1 panel. hint1_moveup
 * lifts the panel, restarts motion and saves hint1_stop as 1, so the hint is not shown again.
 */
using UnityEngine;

public class Platform1 : MonoBehaviour {
public static bool stop_platform;
public float displace_by;
public static bool hint1down;
	Animator hint1_anim;
	/// <summary>
	/// Keeps the hint from firing again on later frames of the same scene load.
	/// </summary>
	bool flg=false;
	AudioSource buttonSound;
	
	// Use this for initialization
	void Start ()
	{
		buttonSound = GameObject.Find("ButtonSound").GetComponent<AudioSource>();
		stop_platform = true;
		hint1_anim = GameObject.FindGameObjectWithTag ("hint1").GetComponent<Animator> ();
		flg=false;
		hint1down=false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(stop_platform)
		{
			transform.position = new Vector3(transform.position.x-displace_by*Time.deltaTime,transform.position.y,transform.position.z);
		}
		if(transform.position.x<-50 && PlayerPrefs.GetInt("hint1_stop")==0 && !flg && !Ball_move.isfailed)
		{
			stop_platform = false;
			hint1down =true;
			hint1_anim.SetTrigger ("hintdown");
			Ball_jump.stop_jump=false;
			flg=true;
		}
	}
	public void hint1_moveup()
	{
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			buttonSound.Play();
		}
		// Unlike Platform5 and Platform6, motion restarts at once with no delay.
		stop_platform=true;
		Ball_jump.stop_jump=true;
		hint1_anim.SetTrigger ("hintup");
		hint1down=false;
		PlayerPrefs.SetInt("hint1_stop",1);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Tutorial platform that shows hint 2 past x -30 and resumes one second after it is dismissed.
/// </summary>
public class Platform5 : MonoBehaviour 
{
	public float displace_by;
	private Vector3 hand_pos;
	public static bool stop_platform;
	/// <summary>
	/// These flags are static, so every Platform5 instance shares them.
	/// </summary>
	public static bool flg,hint2down,hint3down;
	Animator hint2_anim,hand_anim,hint3_anim;
	AudioSource buttonSound;

	// Use this for initialization
	void Start ()
	{
		buttonSound = GameObject.Find("ButtonSound").GetComponent<AudioSource>();
		hint2down=hint3down=false;
		stop_platform = true;
		hint2_anim = GameObject.FindGameObjectWithTag ("hint2").GetComponent<Animator> ();
		hint3_anim = GameObject.FindGameObjectWithTag ("hint3").GetComponent<Animator> ();
		hand_anim = GameObject.FindGameObjectWithTag ("hand").GetComponent<Animator> ();
		flg=false;

	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(stop_platform)
		{
			transform.position = new Vector3(transform.position.x-displace_by*Time.deltaTime,transform.position.y,transform.position.z);
		}
		// Unlike Platform1 and Platform6, this also waits while Pause_Forward is paused.
		if(transform.position.x<-30 && PlayerPrefs.GetInt("hint2_stop")==0  && !Pause_Forward.isPaused_frwrd && !flg && !Ball_move.isfailed)
		{
			stop_platform = false;
			hint2down =true;
			hint2_anim.SetTrigger ("hintdown");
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
		// Scrolling and jumping stay off for one second after the hint closes, then start_again
		// turns them back on. hint2down stays true until then, so Pause_Forward refuses to pause.
		stop_platform=false;
		Ball_jump.stop_jump=false;
		// hint3down is cleared here, and Pause_Forward checks it.
		hint3down=false;
		hint2_anim.SetTrigger ("hintup");
		StartCoroutine (start_again ());
		PlayerPrefs.SetInt("hint2_stop",1);
	}
	IEnumerator start_again()
	{
		
		yield return new WaitForSeconds (1);
		
		stop_platform=true;
		Ball_jump.stop_jump=true;
		hint2down=false;
	}
}

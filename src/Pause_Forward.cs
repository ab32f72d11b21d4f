/*
 * Pause, Resume, Home and Replay button handlers for a scene with scrolling platforms and hint
 * panels. Pause runs only while no hint panel is down. It slides the pause panel in, halts every
 * platform class, freezes the active character and blocks the jump and hint taps. Resume undoes
 * each of those steps. Home and Replay play a click and load a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause_Forward : MonoBehaviour 
{
	public GameObject[] hints;
	public AudioSource buttonSound;
	public GameObject pause,motu,patlu;
	public GameObject jump_touch;
	public GameObject transparent;
	/// <summary>
	/// Pause sets this to true, and Resume and Start set it to false. Platform5 reads it to hold
	/// back its hint while the game is paused.
	/// </summary>
	public static bool isPaused_frwrd;

	void Start ()
	{
		isPaused_frwrd=false;
	}

	void Update ()
	{

	}
	public void Home()
	{
		// The click plays only when the stored "sound" value is 0.
		if(PlayerPrefs.GetInt("sound")==0)
		{
			buttonSound.Play();
			print (" button sound  " + buttonSound.isPlaying);
		}
		SceneManager.LoadScene("SelectPlayerScene");
	}

	public void Replay()
	{
        if(PlayerPrefs.GetInt("sound")==0)
        {
            buttonSound.Play();
            print ("  button sound  " + buttonSound.isPlaying);
        }

		SceneManager.LoadScene("RollBall");
	}

	public void Pause()
	{
		// A hint has already halted the platforms. Refusing to pause while one is down means a
		// later Resume cannot restart them under an open hint.
		if(!Platform1.hint1down &&  !Platform5.hint2down && !Platform5.hint3down && !Platform6.hint4down && !Platform9.hint3down )
		{
			isPaused_frwrd=true;
            iTween.MoveTo(pause, iTween.Hash("position", new Vector3(pause.transform.position.x,0.3f,0), "time", 0.5f,"easetype",iTween.EaseType.easeOutBounce));
			// Platforms scroll only while their stop_platform is true, so false halts them.
			platform_script.stop_platform=false;
            Platform1.stop_platform=false;
            Platform9.stop_platform=false;
            Platform5.stop_platform=false;
			Platform6.stop_platform=false;

			// Making the body kinematic stops gravity and forces from moving whichever character
			// is active.
			if(motu.activeInHierarchy)
			{
				motu.GetComponent<Rigidbody>().isKinematic=true;
			}
			else if(patlu.activeInHierarchy)
            {
                patlu.GetComponent<Rigidbody>().isKinematic = true;
            }

			transparent.GetComponent<UISprite>().enabled=true;
			jump_touch.GetComponent <BoxCollider> ().enabled=false;
			// Only indices 0 to 3 are touched, so hints needs at least four entries.
			for(int i=0;i<4;i++)
			{
				hints[i].GetComponent <BoxCollider> ().enabled=false;
			}
		}
	}
	/// <summary>
	/// Resume has no hint check. It reverses each step of Pause and moves the panel to y 100.
	/// </summary>
	public void Resume()
	{
		isPaused_frwrd=false;
        iTween.MoveTo(pause, iTween.Hash("position", new Vector3(pause.transform.position.x,100f,0), "time", 0.5f,"easetype",iTween.EaseType.easeOutBounce));
		platform_script.stop_platform=true;
        Platform1.stop_platform=true;
        Platform9.stop_platform=true;
        Platform5.stop_platform=true;
        Platform6.stop_platform=true;

		if(motu.activeInHierarchy)
		{
			motu.GetComponent<Rigidbody>().isKinematic=false;
		}
		else if(patlu.activeInHierarchy)
        {
            patlu.GetComponent<Rigidbody>().isKinematic = false;
        }
        
        transparent.GetComponent<UISprite>().enabled=false;
		jump_touch.GetComponent <BoxCollider> ().enabled=true;
		for(int i=0;i<4;i++)
		{
			hints[i].GetComponent <BoxCollider> ().enabled=true;
		}
	}
}

/*
 * Pause panel handlers for the scene that Replay reloads as BW_3D. Pause runs only when not
 * already paused and not respawning. It slides the panel down; stops score, platforms, coins,
 * spawning and jet input; disables the tap colliders; and freezes the active character's physics.
 * Resume reverses each of these. Home and Replay play a click when sound is on and load a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class pause_bw3d : MonoBehaviour 
{
	UISprite uisprite;
	public AudioSource buttonSound;
	public GameObject pause;
	public GameObject jump_touch,colorChange,power_click;
	public GameObject motu,patlu;
	public static bool IsPaused;
	
	// Use this for initialization
	void Start ()
	{
		IsPaused = false;
		uisprite = GetComponent<UISprite>();
	}
	public void Home()
	{
		if(PlayerPrefs.GetInt("sound")==0)
		{
			buttonSound.Play();
			
		}

		SceneManager.LoadScene("SelectPlayerScene");
	}
	
	public void Replay()
	{
		if(PlayerPrefs.GetInt("sound")==0)
		{
			buttonSound.Play();
		}
		
		// Clearing isSaveLand makes Script2.Start reset the speed and count on reload instead of
		// keeping them.
		Respawning.isSaveLand=false;
		
		SceneManager.LoadScene("BW_3D");
	}
	public void Pause()
	{
		// IsPaused keeps a second Pause call from running the setup again.
		if(!IsPaused && !player_move3d.isRespawn)
		{
			iTween.MoveTo(pause, iTween.Hash("position", new Vector3(pause.transform.position.x,0.2f,0), "time", 0.5f,"easetype",iTween.EaseType.easeOutBounce));
			player_move3d.stop_score=true;
			script_platform.stop_platform=false;
			CoinsMove.stop_coin=false;
			Script2.isInstantiate=true;
			JetPower.isInputDown=false;
			colorChange.GetComponent<BoxCollider>().enabled=false;
			jump_touch.GetComponent<BoxCollider>().enabled=false;
			power_click.GetComponent<BoxCollider>().enabled=false;
			if(motu.activeInHierarchy)
			{
				motu.GetComponent<Rigidbody>().isKinematic=true;
			}
			else if(patlu.activeInHierarchy)
			{
                patlu.GetComponent<Rigidbody>().isKinematic = true;
			}	
			player_move3d.power_on=false;
			print("pause....." + motu.GetComponent<Rigidbody>().isKinematic);
			IsPaused=true;
		}
	}
	public void Resume()
	{
		IsPaused=false;
		// y 40 moves the panel back up. Resume does not check IsPaused, so it runs even when Pause
		// was refused.
		iTween.MoveTo(pause, iTween.Hash("position", new Vector3(pause.transform.position.x,40f,0), "time", 0.5f,"easetype",iTween.EaseType.easeOutBounce));
		if(motu.activeInHierarchy)
		{
			motu.GetComponent<Rigidbody>().isKinematic=false;
		}
		else if(patlu.activeInHierarchy)
        {
            patlu.GetComponent<Rigidbody>().isKinematic = false;
        }
		player_move3d.stop_score=false;
		script_platform.stop_platform=true;
		CoinsMove.stop_coin=true;
		Script2.isInstantiate=false;   
		JetPower.isInputDown=true;
		colorChange.GetComponent<BoxCollider>().enabled=true;
		jump_touch.GetComponent<BoxCollider>().enabled=true;
		power_click.GetComponent<BoxCollider>().enabled=true;				
		player_move3d.power_on=true;
	}
	// Update is called once per frame
	void Update ()
	{
		
	}
}

/*
 * Pauses and resumes the colour-mode run. It slides a pause panel in or out and flips static flags
 * that other scripts read. It also disables the jump and power touch colliders and makes the
 * active character's rigidbody kinematic, so the character stops. Home and Replay leave the run by
 * loading another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pause_color3d : MonoBehaviour {

	public AudioSource buttonSound;
	public GameObject pause,jump_touch,power_click,motu,patlu;
	public static bool isPaused;
	// Use this for initialization
	void Start () {
	isPaused=false;
	}

	// Update is called once per frame
	void Update () {
		// Setting isKinematic again each frame keeps the character frozen for the whole pause.
		if(isPaused){
			if(motu.activeInHierarchy){
				motu.GetComponent<Rigidbody>().isKinematic=true;
			}else if(patlu.activeInHierarchy){
				patlu.GetComponent<Rigidbody>().isKinematic=true;
			}

		}
		}

	public void Home(){


		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play ();
			print (" button sound  " + buttonSound.isPlaying);

		}
		SceneManager.LoadScene("SelectPlayerScene");

	}

	public void Replay(){

		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play ();
			print ("  button sound  " + buttonSound.isPlaying);

		}

		Respawn_Color.isSaveLandColor = false;

		SceneManager.LoadScene("TestColorMode");

	}


	public void Pause(){



			// A pause request is ignored while help is showing, while already paused or during a
			// respawn; Resume has no such check and restores every flag and collider.
			if ((!TestPlayer.isHelpDown) && (!isPaused ) && (!TestPlayer.isRespawn) ) {


			iTween.MoveTo (pause, iTween.Hash ("position", new Vector3 (pause.transform.position.x, 0.2f, 0), "time", 0.5, "easetype", iTween.EaseType.easeOutBounce));

				TestPlayer.flg = true;
				TestPlayer.power_on = false;
				TestPlatformMove.stopPlatform = true;
				TestColorSpawn.isInstantiate = true;
				CoinsMove.stop_coin = false;
				JetPower_Color.isInputDown = false;


				jump_touch.GetComponent<BoxCollider> ().enabled = false;
				power_click.GetComponent<BoxCollider> ().enabled = false;

				// motu is checked first, so only one character's rigidbody is frozen, and Resume
				// makes the same choice.
				if(motu.activeInHierarchy){
					motu.GetComponent<Rigidbody>().isKinematic=true;
				}else if(patlu.activeInHierarchy){
					patlu.GetComponent<Rigidbody>().isKinematic=true;
				}

				isPaused=true;
} 

	}

	public void Resume(){

		isPaused=false;

		iTween.MoveTo (pause, iTween.Hash ("position", new Vector3 (pause.transform.position.x, 20f, 0), "time", 0.5, "easetype", iTween.EaseType.easeOutBounce));

		TestPlayer.flg = false;
		TestPlayer.power_on = true;
		TestPlatformMove.stopPlatform = false;
		TestColorSpawn.isInstantiate = false;
		CoinsMove.stop_coin = true;
		JetPower_Color.isInputDown = true;


		jump_touch.GetComponent<BoxCollider> ().enabled = true;
		power_click.GetComponent<BoxCollider> ().enabled = true;

		if(motu.activeInHierarchy){
			motu.GetComponent<Rigidbody>().isKinematic=false;
		}else if(patlu.activeInHierarchy){
			patlu.GetComponent<Rigidbody>().isKinematic=false;
		}


	}

}

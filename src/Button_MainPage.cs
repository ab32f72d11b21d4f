/*
 * Button handlers that load scenes by name or quit the application; the back handler first plays a
 * click when the "sound" preference is 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_MainPage : MonoBehaviour {

	public AudioSource buttonSound;

	void Start () {
	}

	void Update () {
	}

	public void Main_Page(){
		// An unset "sound" key reads as 0, so the click plays unless the preference has been set
		// to something else.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play();
			print (" back button sound  " + buttonSound.isPlaying);
		}
		SceneManager.LoadScene ("ModesScene");
	}

	public void Bw_2d(){
		SceneManager.LoadScene ("BW_2D");
	}

	public void Color_2d(){
		SceneManager.LoadScene ("COLOR_2D");
	}

	public void Bw_3d(){
		SceneManager.LoadScene ("BW_3D");
	}

	public void Color_3d(){
		SceneManager.LoadScene ("COLOR_3D");
	}

	public void Exit_game(){
		Application.Quit ();
	}
}

/*
 * Clicking the sprite toggles pause. It swaps the pause and resume sprites, sets Time.timeScale to
 * 0 or 1, and plays a click when sound is on. The other handlers quit or return to the level page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pause_script : MonoBehaviour {

	SpriteRenderer spr1,spr2;
	public Sprite pause;
	public Sprite resume;
	public Sprite retry;
	bool ispaused;
	public AudioSource buttonSound;
	// Use this for initialization
	void Start () {
		
		spr1=GetComponent <SpriteRenderer>();

	}
	void OnMouseDown()
	{

			// The sprite and ispaused must both agree, so any other sprite makes a click do
			// nothing.
			if (spr1.sprite == pause && ispaused == false) {
				if (PlayerPrefs.GetInt ("sound") == 0) {
					buttonSound.Play ();
					print (" pause button sound  " + buttonSound.isPlaying);
				}
				spr1.sprite = resume;
				Time.timeScale = 0f;
				ispaused = true;

			} else if (spr1.sprite == resume && ispaused == true) {
				if (PlayerPrefs.GetInt ("sound") == 0) {
					buttonSound.Play ();
					print (" resume button sound  " + buttonSound.isPlaying);
				}
				spr1.sprite = pause;
				Time.timeScale = 1f; //implementing normal speed
				ispaused = false;
			}	
	
	}
	// Update is called once per frame
	void Update () {

	}

	public void Exit_game()
	{
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play ();
			print (" exit button sound  " + buttonSound.isPlaying);
		}

		print ("quit");
		Application.Quit ();
	}
	public void Back_To_Main()
	{
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play ();
			print (" back button sound  " + buttonSound.isPlaying);
		}

		// Time scale carries across scene loads, so it is restored here first or the next scene
		// would start frozen.
		Time.timeScale = 1f;
		SceneManager.LoadScene ("newLevelPage");
	}

}

/*
 * Pause-menu buttons for the reverse level. Pause slides the panel in, stops the reverse
 * platforms, freezes the active character and blocks jump input, and Resume undoes each step. Home
 * and Replay play a click when sound is on, then load a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pauseReverse : MonoBehaviour {

	public AudioSource buttonSound;
	public GameObject pause;
	public GameObject jump_touch;
	public GameObject transparent;
	public GameObject motu;
	public GameObject patlu;
	public static bool isPauseReverse;
	void Start () {
		// This public static flag is reset each time the component starts, so a reloaded scene
		// begins unpaused.
		isPauseReverse = false;
	}

	// Update is called once per frame
	void Update () {

	}

	public void Home()
	{
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play ();
			print (" button sound  " + buttonSound.isPlaying);
		}
		SceneManager.LoadScene ("SelectPlayerScene");
	}
	public void Replay()
	{
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play ();
			print ("  button sound  " + buttonSound.isPlaying);
		}
		SceneManager.LoadScene ("ReverseRollBall");
	}

	public void Pause()
	{
		isPauseReverse = true;
		// The panel moves to y 0.3 over 0.5 seconds with a bounce ease, and Resume sends it to y
		// 100 the same way.
		iTween.MoveTo (pause, iTween.Hash("position", new Vector3(pause.transform.position.x, 0.3f,0 ), "time", 0.5,"easetype",iTween.EaseType.easeOutBounce));
		Reverse_Platform.stop_platform = false;
		// Because of the else-if, only the first active character of the two is made kinematic.
		if (motu.activeInHierarchy) {
			motu.GetComponent<Rigidbody> ().isKinematic = true;
		} else if (patlu.activeInHierarchy) {
			patlu.GetComponent<Rigidbody> ().isKinematic = true;
		}
		transparent.GetComponent<UISprite> ().enabled = true;
		jump_touch.GetComponent<BoxCollider> ().enabled = false;
	}

	public void Resume()
	{
		iTween.MoveTo (pause, iTween.Hash("position", new Vector3(pause.transform.position.x, 100,0 ), "time", 0.5,"easetype",iTween.EaseType.easeOutBounce));
		isPauseReverse = false;
		Reverse_Platform.stop_platform = true;

		if (motu.activeInHierarchy) {
			motu.GetComponent<Rigidbody> ().isKinematic = false;
		} else if (patlu.activeInHierarchy) {
			patlu.GetComponent<Rigidbody> ().isKinematic = false;
		}
		transparent.GetComponent<UISprite> ().enabled = false;
		jump_touch.GetComponent<BoxCollider> ().enabled = true;

	}
}

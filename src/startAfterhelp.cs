/*
 * Shows only the character model chosen by the PlayerSelected preference, and leaves both
 * unchanged for any other value. Its buttons either store helpover = 1 and load BW_3D, or return
 * to SelectPlayerScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class startAfterhelp : MonoBehaviour {
	public GameObject motu, patlu;

	void Start () {
		if (PlayerPrefs.GetInt ("PlayerSelected") == 1) {
			motu.SetActive (true);
			patlu.SetActive (false);
		} else if (PlayerPrefs.GetInt ("PlayerSelected") == 2) {
			motu.SetActive (false);
			patlu.SetActive (true);
		}
	}

	void Update () {
	}

	public void startAfterHelp_click(){
		PlayerPrefs.SetInt ("helpover", 1);
		SceneManager.LoadScene ("BW_3D");
	}

	public void homeBtn_click(){
		SceneManager.LoadScene ("SelectPlayerScene");
	}
}

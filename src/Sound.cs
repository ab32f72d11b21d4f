/*
 * Each frame mutes or unmutes this object's AudioSource from the saved sound setting. A missing
 * key reads as 0, so sound is on by default.
 */
using UnityEngine;

public class Sound : MonoBehaviour {

	AudioSource myaudio;
	void Start () {
		myaudio = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("sound") == 0) {
			myaudio.mute = false;
		} else if (PlayerPrefs.GetInt ("sound") == 1) {
			myaudio.mute = true;
		}
	}
}

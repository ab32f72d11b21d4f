/*
 * Sets up a reverse-direction level: it fixes gravity, spawns a cloud and the platform layout
 * chosen by the saved level number, and shows the chosen character. Each frame it keeps the
 * matching track playing while sound is on, and respawns the cloud whenever the previous one is
 * gone.
 */
using UnityEngine;

public class Reverse_Demo : MonoBehaviour {

	public GameObject[] platforms;
	public GameObject cloud;
	public GameObject motu;
	public GameObject patlu;
	GameObject cloud_prefab;
	public Transform cloud_pos;
	public AudioSource MotuSound;
	public AudioSource PlayAreaSound;

	void Start () {

		// Gravity here is a fixed -80 on y and is not toggled per frame.
		Physics.gravity = new Vector3 (0, -80, 0);
		cloud_prefab=Instantiate(cloud,cloud_pos.position,Quaternion.identity);

		print(" level "+ PlayerPrefs.GetInt ("current level"));

		// Levels 11 to 20 map to platforms[level - 11]. Level 11 keeps the prefab's own position,
		// level 19 spawns at x 6 and the rest at x 42. Any other level spawns no layout.
		if (PlayerPrefs.GetInt ("current level") == 11) {
			Instantiate (platforms [0], platforms [0].transform.position, Quaternion.identity);
		}
		if (PlayerPrefs.GetInt ("current level") == 12) {
			Instantiate (platforms [1], new Vector3(42f,-4f,5f), Quaternion.identity);
		}
		if (PlayerPrefs.GetInt ("current level") == 13) {
			Instantiate (platforms [2], new Vector3(42f,-4f,5f), Quaternion.identity);
		}
		if (PlayerPrefs.GetInt ("current level") == 14) {
			Instantiate (platforms [3], new Vector3(42f,-4f,5f), Quaternion.identity);
		}
		if (PlayerPrefs.GetInt ("current level") == 15) {
			Instantiate (platforms [4], new Vector3(42f,-4f,5f), Quaternion.identity);
		}
		if (PlayerPrefs.GetInt ("current level") == 16) {
			Instantiate (platforms [5], new Vector3(42f,-4f,5f), Quaternion.identity);
		}
		if (PlayerPrefs.GetInt ("current level") == 17) {
			Instantiate (platforms [6], new Vector3(42f,-4f,5f), Quaternion.identity);
		}
		if (PlayerPrefs.GetInt ("current level") == 18) {
			Instantiate (platforms [7], new Vector3(42f,-4f,5f), Quaternion.identity);
		}
		if (PlayerPrefs.GetInt ("current level") == 19) {
			Instantiate (platforms [8], new Vector3(6f,-4f,5f), Quaternion.identity);
		}
		if (PlayerPrefs.GetInt ("current level") == 20) {
			Instantiate (platforms [9], new Vector3(42f,-4f,5f), Quaternion.identity);
		}
		// Values other than 1 or 2 leave both characters as they were set in the scene.
		if(PlayerPrefs.GetInt("PlayerSelected")==1)
		{
			motu.SetActive (true);
			patlu.SetActive (false);
		}
		else if(PlayerPrefs.GetInt("PlayerSelected")==2)
		{
			motu.SetActive (false);
			patlu.SetActive (true);
		}
	}

	void Update()
	{
		if (PlayerPrefs.GetInt ("PlayerSelected") == 1 && motu != null && patlu != null) {
			
				if (PlayerPrefs.GetInt ("sound") == 0) {
					if (!MotuSound.isPlaying) {
						MotuSound.Play ();
					}
					if (PlayAreaSound.isPlaying) {
						PlayAreaSound.Stop ();
					}
				}

		} 

		else if (PlayerPrefs.GetInt ("PlayerSelected") == 2 &&motu != null && patlu != null) {
			
			if (PlayerPrefs.GetInt ("sound") == 0) {
				if (MotuSound.isPlaying) {
					MotuSound.Stop ();
				}
				if (!PlayAreaSound.isPlaying) {
					PlayAreaSound.Play ();
				}
			}

		}
		// Unity reports a destroyed object as null, so once the cloud is destroyed a fresh one
		// appears at cloud_pos on the next frame.
		if (cloud_prefab == null) {
			cloud_prefab = Instantiate (cloud, cloud_pos.position, Quaternion.identity);
		}
	}

}

using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Change_script : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// The loop covers levels 0 to 5, but its body is empty, so it has no effect.
		for (int i = 0; i < 6; i++) {
			if (i <= PlayerPrefs.GetInt ("current_level")) {
				
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

}

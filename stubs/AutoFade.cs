// Stand-in for the AutoFade helper (not the original): LoadScene waits out the fade-out, then
// loads the scene. Nothing is drawn.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AutoFade : MonoBehaviour
{
	public static void LoadScene (string levelName, float fadeOutTime, float fadeInTime, Color color)
	{
		var fade = new GameObject ("AutoFade").AddComponent<AutoFade> ();
		fade.StartCoroutine (fade.Fade (levelName, fadeOutTime));
	}

	IEnumerator Fade (string levelName, float fadeOutTime)
	{
		yield return new WaitForSeconds (fadeOutTime);
		SceneManager.LoadScene (levelName);
	}
}

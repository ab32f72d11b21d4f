/*
 * Button handlers on a level icon store the icon's numeric object name as the current level, then
 * load a play scene, but only when the icon shows the "level lock" sprite.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour {

	UISprite uisprite;
	Scene demo;
	Scene scene_1;

	// Use this for initialization
	void Start () {
		uisprite = GetComponent<UISprite> ();

		demo = SceneManager.GetSceneByName ("demo");
		scene_1 = SceneManager.GetSceneByName ("scene1");
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Load_level1()
	{
		// The object's own name must parse as an integer, or int.Parse throws and nothing below
		// runs.
		PlayerPrefs.SetInt ("current level",int.Parse(name));
		if (GameObject.Find (name).GetComponent<UISprite> ().spriteName == "level lock") {
			uisprite.spriteName = "level_unlock";
			SceneManager.LoadScene ("RollBall");
		}
	}
	public void Load_level9()
	{
		PlayerPrefs.SetInt ("current level",int.Parse(name));
		if (GameObject.Find (name).GetComponent<UISprite> ().spriteName == "level lock") {
			uisprite.spriteName = "level_unlock";
			SceneManager.LoadScene ("ReverseRollBall");
		}
	}
}

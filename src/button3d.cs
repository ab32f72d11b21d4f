/*
 * Recolours a character in the 3D colour scene. Each colour handler applies one texture to
 * renderers 0 to 3 and to both materials of renderer 4. It then records the choice as 1, 2 or 3,
 * both in the static color_value and in the color_value preference. Play_Again reloads the
 * COLOR_3D scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class button3d : MonoBehaviour {

	public Renderer[] myRenderer;
	SpriteRenderer spr;
	public static int color_value;
	public Texture[] textures;
	public AudioSource ColorTransformSound;
	public AudioSource buttonSound;
	// Use this for initialization
	void Start () {
		// Start resets only the static field to 1; the stored preference keeps the last choice.
		color_value = 1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

/// <summary>
/// Yellow uses textures[0] and value 1, red uses textures[1] and 2, and green uses textures[2] and
/// 3, so myRenderer needs at least five entries and textures three.
/// </summary>
public void Change_Yellow()
	{

		// A sound preference of 0 means sound is on, so the click and colour-change sounds play
		// only then.
		if(PlayerPrefs.GetInt("sound")==0){
			buttonSound.Play();
				print (" yellow button sound  " + buttonSound.isPlaying);
				ColorTransformSound.Play();
				print ("color sound  " + ColorTransformSound.isPlaying);
		}

		myRenderer [0].material.mainTexture = textures [0];
		myRenderer [1].material.mainTexture = textures [0];
		myRenderer [2].material.mainTexture = textures [0];
		myRenderer [3].material.mainTexture = textures [0];
		myRenderer [4].materials [0].mainTexture = textures [0];
		myRenderer [4].materials [1].mainTexture = textures [0];

		color_value = 1;

		PlayerPrefs.SetInt ("color_value", color_value);

		print ("changed to yellow color");
	}

	public void Change_Red()
	{

		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play ();
			print (" red button sound  " + buttonSound.isPlaying);
			ColorTransformSound.Play ();
			print ("color sound  " + ColorTransformSound.isPlaying);
		}

		myRenderer [0].material.mainTexture = textures [1];
		myRenderer [1].material.mainTexture = textures [1];
		myRenderer [2].material.mainTexture = textures [1];
		myRenderer [3].material.mainTexture = textures [1];
		myRenderer [4].materials [0].mainTexture = textures [1];
		myRenderer [4].materials [1].mainTexture = textures [1];
	

		color_value = 2;

		PlayerPrefs.SetInt ("color_value", color_value);

		print ("changed to red color");
	}

	public void Change_green()
	{

		if(PlayerPrefs.GetInt("sound")==0){
			buttonSound.Play();
				print (" green button sound  " + buttonSound.isPlaying);
				ColorTransformSound.Play();
				print ("color sound  " + ColorTransformSound.isPlaying);
		}

		myRenderer [0].material.mainTexture = textures [2];
		myRenderer [1].material.mainTexture = textures [2];
		myRenderer [2].material.mainTexture = textures [2];
		myRenderer [3].material.mainTexture = textures [2];
		myRenderer [4].materials [0].mainTexture = textures [2];
		myRenderer [4].materials [1].mainTexture = textures [2];
	

		color_value = 3;

		PlayerPrefs.SetInt ("color_value", color_value);

		print ("changed to green color");
	}

public void Play_Again()
	{

		SceneManager.LoadScene ("COLOR_3D");

	}
}

/*
 * Button handlers that swap the sprite on the object tagged "Player" among three assigned sprites,
 * or reload the COLOR_2D scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_Script : MonoBehaviour {
	
	SpriteRenderer spr;
	public Sprite red,blue,green;

	void Start () {
		// The renderer is cached only here, so the colour buttons depend on Start having run
		// first.
		spr = GameObject.FindGameObjectWithTag ("Player").GetComponent <SpriteRenderer> ();
	}
	
	void Update () {
		
	}

	public void Change_red(){
		spr.sprite = red;
	}

	public void Change_blue(){
		spr.sprite = blue;
	}

	public void Change_green(){
		spr.sprite = green;
	}

	public void Play_Again(){
		SceneManager.LoadScene ("COLOR_2D");
	}
}

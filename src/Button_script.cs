using UnityEngine;

using UnityEngine.SceneManagement;

/// <summary>
/// Swaps the sprite of the object tagged "Player" when a colour button is pressed.
/// </summary>
public class Button_script : MonoBehaviour
{
	SpriteRenderer spr;
	public Sprite red;
	public Sprite blue;
	public Sprite green;
	// Use this for initialization
	void Start ()
	{
		// This finds the first object tagged "Player", which must carry a SpriteRenderer.
		spr =GameObject.FindGameObjectWithTag("Player").GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Change_red(){
		
		//running time change player sprite
		spr.sprite = red;
	}
	public void Change_blue(){
		
		//running time change player sprite
		spr.sprite = blue;
	}
	public void Change_green(){
		
		//running time change player sprite
		spr.sprite = green;
		
	}



}

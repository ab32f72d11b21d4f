/*
 * Tapping the sprite whose current sprite is "play1" selects the first character: it triggers
 * "motuselect", sets motuselected and stores PlayerSelected 1, which JetPower_Color.Start reads.
 * Taps are ignored while the Transparent overlay is on.
 */
using UnityEngine;

public class MotuSelect : MonoBehaviour {

	SpriteRenderer spr1;
	public Animator character_anim;
	public static bool motuselected;
	// Use this for initialization
	void Start () {
		spr1 = GetComponent<SpriteRenderer> ();
		motuselected = false;
		transparent = GameObject.Find ("Transparent").GetComponent<UISprite>();
    }

    UISprite transparent;
    void OnMouseDown()
	{
		if(spr1.sprite.name=="play1" && !transparent.enabled)
		{
			character_anim.SetTrigger ("motuselect");
			motuselected = true;
			PlayerPrefs.SetInt ("PlayerSelected", 1);
		
		}


	}
	// Update is called once per frame
	void Update () {
	
	}
}

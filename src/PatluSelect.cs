/*
 * Tapping the sprite whose current sprite is "play2" selects the second character: it triggers
 * "patluselect", sets patluselected and stores PlayerSelected 2, which JetPower_Color.Start reads.
 * Taps are ignored while the Transparent overlay is on.
 */
using UnityEngine;

public class PatluSelect : MonoBehaviour {

	SpriteRenderer spr2;
	public Animator character_anim;
	public static bool patluselected;
    // Use this for initialization
    UISprite transparent;
    void Start () {
		spr2 = GetComponent<SpriteRenderer> ();
		patluselected = false;
        transparent = GameObject.Find("Transparent").GetComponent<UISprite>();
    }

	void OnMouseDown()
	{
		if(spr2.sprite.name=="play2" && !transparent.enabled)
		{
			character_anim.SetTrigger ("patluselect");
			patluselected = true;
			PlayerPrefs.SetInt ("PlayerSelected", 2);

		}

	}
	// Update is called once per frame
	void Update () {
		
	}
}

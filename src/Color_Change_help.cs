/*
 * Swaps the main texture of the visible character's first renderer between two textures on each
 * click, while the static stop_color_change flag stays true. Motu is checked first, and patlu
 * changes only when motu is inactive.
 */
using UnityEngine;

public class Color_Change_help: MonoBehaviour {

	public Renderer[] myRenderer1;
	public Renderer[] myRenderer2;
	int count;
	public Texture[] textures1;
	public Texture[] textures2;

	public GameObject motu,patlu;
	public static bool stop_color_change;

	public static bool colorchanged;
	private bool OnlyOnceFlg;
	public AudioSource ColorTransformSound;

	// Use this for initialization
	void Start () {
		stop_color_change = true;
		// Starting at 1 makes the first click even, so count 2 picks texture index 1 and the next
		// click (count 3) goes back to index 0.
		count = 1;
		OnlyOnceFlg = false;
		colorchanged = false;
	}
	public  void OnMouseDown(){

		if (stop_color_change)
		{
			count ++;
			if (count %2 == 0 ) {
				if (PlayerPrefs.GetInt ("sound") == 0 && player_move3d_help.isRespawn == false && OnlyOnceFlg == false) {
					ColorTransformSound.Play();
					// OnlyOnceFlg is never cleared, so the transform sound plays at most once per
					// component lifetime, in whichever branch runs first.
					OnlyOnceFlg = true;
				}
				if (motu.activeInHierarchy == true) {
					myRenderer1[0].material.mainTexture = textures1[1];
				}
				else if (patlu.activeInHierarchy == true) {
					myRenderer2[0].material.mainTexture = textures2[1];
				}
				colorchanged = true;
						
			} else {
				if (PlayerPrefs.GetInt ("sound") == 0 && player_move3d_help.isRespawn == false && OnlyOnceFlg == false) {
					ColorTransformSound.Play();
					OnlyOnceFlg = true;
				}
				if (motu.activeInHierarchy == true) {
					myRenderer1[0].material.mainTexture = textures1[0];
				}
				else if (patlu.activeInHierarchy == true) {
					myRenderer2[0].material.mainTexture = textures2[0];
				}
				colorchanged = true;
				
			}
		}


	}
	void Update () {


	}
}

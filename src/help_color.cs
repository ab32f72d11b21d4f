/*
 * Start looks up the help animator and the jump, bubble and pause objects by name. help_click
 * plays help1up, sets flags on the test player, platform, spawner and coin classes, and turns the
 * pause and jump colliders back on.
 */
using UnityEngine;

public class help_color : MonoBehaviour {

	Animator anim_help_color;

	GameObject jump_touch;
	GameObject power_click;
	GameObject pause;
	// Use this for initialization
	void Start () {
		// GameObject.Find returns only active objects, so these must be active when Start runs.
		anim_help_color = GameObject.Find ("help_color").GetComponent<Animator>();
		power_click = GameObject.Find ("Bubble");
		jump_touch = GameObject.Find ("jump");
		pause = GameObject.Find ("pause");

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void help_click()
	{
		anim_help_color.SetTrigger ("help1up");
		TestPlayer.flg_help2 = true;
        TestPlatformMove.stopPlatform=false;
        TestColorSpawn.isInstantiate=false;
		pause.GetComponent <BoxCollider> ().enabled = true;
		CoinsMove.stop_coin = true;
		TestPlayer.flg = false;
		jump_touch.GetComponent<BoxCollider> ().enabled = true;
	}
}

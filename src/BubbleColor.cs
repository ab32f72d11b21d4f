/*
 * Runs the bubble power-up. PowerUp spends one stored bubble from PlayerPrefs, shows the chosen
 * character's bubble sprite and fills a UI bar. Update drains that bar over 30 seconds and then
 * switches the power off again. BubbleTimeGap adds the active sound and a particle one second
 * after activation, and Update destroys that particle at the end or on a respawn. Other scripts
 * read the static flags, and the shop changes the same stored bubble count.
 */
using UnityEngine;
using System.Collections;

public class BubbleColor : MonoBehaviour {

	GameObject player,go1,go2;
	public GameObject Bubblemotu,BubblePatlu,powerParticle,getBubbleParticle,power_bar,motu,patlu;
	GameObject bubble_power;
	int count;
	public UILabel BubbleCountLabel;
	public AudioSource PowerClickSound,PowerActive;

	public static bool powerCondition;
	public static bool powerBar;
	float waitTime = 30f;

	// Use this for initialization
	void Start () {
	

		// PlayerSelected picks the character; any value other than 1 or 2 leaves player and
		// bubble_power unset.
		if (PlayerPrefs.GetInt ("PlayerSelected") == 1) {
			player = motu.gameObject;
			bubble_power = Bubblemotu;

		} else if (PlayerPrefs.GetInt ("PlayerSelected") == 2) {
			player = patlu.gameObject;
			bubble_power = BubblePatlu;

		}

		powerCondition = false;

		// Grants five bubbles only once, since the initial_power_color flag is then set; the grant
		// is also held back while isSaveLandColor is true.
		if(PlayerPrefs.GetInt("initial_power_color") == 0 && !Respawn_Color.isSaveLandColor){
			
			PlayerPrefs.SetInt ("Save_Bubble_Color", 5);
			PlayerPrefs.SetInt ("initial_power_color", 1);

		}
	}

	// Update is called once per frame
	void Update () {

				if (powerBar) {
			if ((!pause_color3d.isPaused) && (!TestPlayer.isRespawn)) {
					// Draining 1/waitTime per second empties a full bar in 30 seconds; pause and
					// respawn freeze the drain.
					power_bar.GetComponent<UISprite> ().fillAmount -= (1 / waitTime) * Time.deltaTime;
				}
					if ((power_bar.GetComponent<UISprite> ().fillAmount > 0) && (power_bar.GetComponent<UISprite> ().fillAmount <= 1)) {
						JetPower_Color.isPower = false;
						TestColorJump.stop_doubleClick = true;
					}
					// Once the bar reads exactly 0, count rises and the block below ends the
					// power; powerBar stays true, so this repeats every frame while the bar sits
					// at 0.
					if (power_bar.GetComponent<UISprite> ().fillAmount == 0) {
						count ++;
					}
				}

			if (count >= 1 && player != null) {


				bubble_power.GetComponent<SpriteRenderer> ().enabled = false;
				count = 0;
				Destroy (go2);

				TestPlayer.power_on = true;
				TestColorJump.stop_doubleClick = false;

				if (PlayerPrefs.GetInt ("sound") == 0) {
					PowerActive.Stop ();
				}

				powerCondition = false;


			}

		if (TestPlayer.isRespawn) {
			
			bubble_power.GetComponent<SpriteRenderer> ().enabled = false;
			Destroy (go2);
			power_bar.GetComponent<UISprite> ().fillAmount = 0;
		}

	BubbleCountLabel.text = "  " + PlayerPrefs.GetInt ("Save_Bubble_Color");

	}


	public void PowerUp(){


		if(PlayerPrefs.GetInt("sound")==0){
				
			PowerClickSound.Play();
			}
		

		// The power starts only when no bubble is showing, at least one is stored and no respawn
		// or try-again is under way; the click sound plays either way.
		if (!bubble_power.GetComponent<SpriteRenderer> ().enabled && PlayerPrefs.GetInt ("Save_Bubble_Color") > 0 && !TestPlayer.isRespawn && !Respawn_Color.isTryAgainCall) {

			power_bar.GetComponent<UISprite> ().fillAmount = 1;
			powerBar = true;

			go1 = Instantiate (getBubbleParticle, new Vector3 (18.78f, 11.34f, 0), Quaternion.identity)as GameObject;
			StartCoroutine (BubbleTimeGap ());
			count = 0;

			bubble_power.GetComponent<SpriteRenderer> ().enabled = true;
			TestPlayer.power_on = false;
			PlayerPrefs.SetInt ("Save_Bubble_Color", PlayerPrefs.GetInt ("Save_Bubble_Color") - 1);

			powerCondition = true;



		}

	}



	IEnumerator BubbleTimeGap(){

		yield return new WaitForSeconds (1f);


		if (PlayerPrefs.GetInt ("sound") == 0 && !TestPlayer.isRespawn && !Respawn_Color.isTryAgainCall) {

			PowerActive.Play ();
		}

		go2 = Instantiate (powerParticle, GameObject.FindGameObjectWithTag ("bubble").transform.position, Quaternion.identity)as GameObject;
		go2.transform.parent = GameObject.FindGameObjectWithTag ("bubble").transform;

	}

}

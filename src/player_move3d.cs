/*
 * Drives the player character in the 3D run. It counts the score per frame, jumps on the up arrow
 * while grounded, toggles between two textures on Space, and ends the run when the character falls
 * below y = -9 or stays on a platform whose tag matches its current texture. Collision callbacks
 * keep the static move_up flag true only while a platform is touched, and jump_bw_3d also reads
 * that flag. On failure it sets static flags on other classes, saves the best score and slides in
 * the respawn panel once. A first-run help sequence pauses play and shows two help panels in turn.
 */
using UnityEngine;
using System.Collections;

public class player_move3d : MonoBehaviour {
	public Renderer[] myRenderer1, myRenderer2;
	public Texture[] textures1, textures2;
	Rigidbody rb;
	public float up_speed;
	bool StopColorSound;

	/// <summary>
	/// These are static so other scripts read them directly; move_up means a platform is being
	/// touched and gates every jump.
	/// </summary>
	public static bool stop_score, move_up, stop_coins, power_on;

	int count;
	int highScoreCount;
	public static bool flg = false;
	int totalCoins;
	bool flg_shop,flg_unlock;
	Animator anim_fail,anim_respawn;
	public UILabel coinLabel, samosaLabel;
	/// <summary>
	/// ScoreCount, the coin and samosa counts and highScore_respwn are static so they survive a
	/// scene reload; Start clears them only when Respawning.isSaveLand is false.
	/// </summary>
	static int ScoreCount;
	private UILabel totaldist, bestdist, coins_label, totalCoins_label, score, highScores, totalCoins_Respawn;
	public ParticleSystem smokeParticle,WrongBlastParticle,coinParticle;
	public AudioSource coinSound,ColorTransformSound,jumpSound,WrongColorSound,gapFallingSound;
	public GameObject coinParticle_gm;

	static int noOfCoins, noOfSamosa;

	public GameObject transparent, power_click, pause, AllPlatforms;
	GameObject base_platform;
	GameObject colorChange,jump,tryAgain,UnLockMode2,LastCollidedObj,Power_bar,Hepls;
	GameObject Resapwn;

	/// <summary>
	/// isRespawn is also read by jump_bw_3d, which refuses jet power while it is set.
	/// </summary>
	public static bool isRespawn,flg_help,flg_help2;
	int spawn_no;
	bool flgJetHelp;
	Animator anim_help_bw;
	public AudioSource MotuSound,PlayAreaSound;

	static int highScore_respwn;
	public static bool isAdShow = false;

	void Awake () {
	}

	void Start ()
	{
		// Only the object that matches the chosen character gets texture index 0, which the Space
		// toggle also treats as its starting state.
		if (gameObject.name == "motuPlayer" && PlayerPrefs.GetInt ("PlayerSelected") == 1) {
			myRenderer1 [0].material.mainTexture = textures1 [0];
		} else if (gameObject.name == "patluPlayer" && PlayerPrefs.GetInt ("PlayerSelected") == 2) {
			myRenderer2 [0].material.mainTexture = textures2 [0];
		}
		rb = GetComponent <Rigidbody> ();
		move_up = false;
		stop_score = false;
		stop_coins = true;
		power_on = true;
		StopColorSound = true;
		// count starts odd, so the first Space press makes it even and selects texture index 1.
		count = 1;
		flg = false;
		flg_help = false;
		flg_help2 = false;
		flg_unlock = false;
		flgJetHelp = false;
		isRespawn = false;
		// UI objects are found by name, so each must exist and be active when Start runs;
		// otherwise GetComponent is called on null and throws.
		score = GameObject.Find ("Score").GetComponent < UILabel > ();
		highScores = GameObject.Find ("HighScores").GetComponent < UILabel > ();
		totaldist = GameObject.Find ("TotalDistLabel").GetComponent < UILabel > ();
		bestdist = GameObject.Find ("bestDistLabel").GetComponent < UILabel > ();
		coins_label = GameObject.Find ("CoinsLabel").GetComponent < UILabel > ();
		totalCoins_label = GameObject.Find ("TotalCoinsLabel").GetComponent < UILabel > ();
		totalCoins_Respawn = GameObject.Find ("TotalCoinsRespawn").GetComponent < UILabel > ();

		Resapwn = GameObject.Find ("Respawn");
		tryAgain = GameObject.Find ("TryAgain");
		Hepls = GameObject.Find ("Helps");
		transparent.GetComponent<UISprite> ().enabled = false;
		base_platform = GameObject.FindGameObjectWithTag ("base");
		colorChange = GameObject.Find ("colorchange");
		jump = GameObject.Find ("jump");
		anim_help_bw = GameObject.Find ("help_bw").GetComponent<Animator> ();
		anim_respawn = GameObject.Find ("Respawn").GetComponent<Animator> ();
		UnLockMode2 = GameObject.Find ("UnLock_Mode2");
		Power_bar = GameObject.Find ("power_bar");
		// A fresh run zeroes the counters and reads the best score from save_highscore3d. A
		// saved-land respawn keeps the counters and shows the best score cached at the earlier
		// start.
		if (!Respawning.isSaveLand) {
			ScoreCount = 0;
			noOfCoins = 0;
			noOfSamosa = 0;
			spawn_no = 0;

			highScore_respwn = PlayerPrefs.GetInt ("save_highscore3d");
			highScores.text = PlayerPrefs.GetInt ("save_highscore3d").ToString ();
		} else if (Respawning.isSaveLand) {
			highScores.text = highScore_respwn.ToString ();
		}
		// Until ClickJetHelp stores help_anim_call = 1, the double press for jet power stays
		// blocked.
		if (PlayerPrefs.GetInt ("help_anim_call") == 0) {
			jump_bw_3d.stop_doubleClick = true;
		}
		rb.WakeUp ();

	}

	/// <summary>
	/// Slides the tryAgain panel to y = 1.8 over half a second; no steps follow the wait.
	/// </summary>
	IEnumerator AnimCall(){
		iTween.MoveTo (tryAgain, iTween.Hash ("position", new Vector3 (tryAgain.transform.position.x, 1.8f, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.1f);
	}

	/// <summary>
	/// Five seconds after the unlock panel drops in, slides it back out to x = 10 over two seconds.
	/// </summary>
	IEnumerator UnlockBack(){
		yield return new WaitForSeconds (5f);
		iTween.MoveTo (UnLockMode2, iTween.Hash ("position", new Vector3 (10f, UnLockMode2.transform.position.y, 0), "time", 2, "easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// This is the first help step: after 1.5 s it shows the first child of Helps and keeps the
	/// double press blocked.
	/// </summary>
	IEnumerator BubblePowerHelp(){
		yield return new WaitForSeconds (1.5f);
		Hepls.transform.GetChild (0).gameObject.SetActive (true);
		jump_bw_3d.stop_doubleClick = true;
	}

	/// <summary>
	/// Called from the first help panel; starts the step that brings in the second panel.
	/// </summary>
	public void ClickBubbleHelp () {
		StartCoroutine (JetPackHelp ());
	}

	/// <summary>
	/// Shows the second help panel after 0.5 s, then hides the first a second later, so the two
	/// briefly overlap.
	/// </summary>
	IEnumerator JetPackHelp(){
		yield return new WaitForSeconds (0.5f);
		Hepls.transform.GetChild (1).gameObject.SetActive (true);
		yield return new WaitForSeconds (1f);
		Hepls.transform.GetChild (0).gameObject.SetActive (false);
	}

	/// <summary>
	/// Ends the help. It hides the second panel and sets each shared flag to the opposite of its
	/// value at the help start. It then re-enables the four input colliders and stores
	/// help_anim_call = 1, so Start and Update skip the help on later runs.
	/// </summary>
	public void ClickJetHelp () {
		Hepls.transform.GetChild (1).gameObject.SetActive (false);
		flg_help2 = true;
		script_platform.stop_platform = true;
		CoinsMove.stop_coin = true;
		stop_score = false;
		Script2.isInstantiate = false;
		colorChange.GetComponent<BoxCollider> ().enabled = true;
		jump.GetComponent<BoxCollider> ().enabled = true;
		power_click.GetComponent<BoxCollider> ().enabled = true;
		pause.GetComponent<BoxCollider> ().enabled = true;
		PlayerPrefs.SetInt ("help_anim_call", 1);
		jump_bw_3d.stop_doubleClick = false;
	}

	void Update ()
	{
		
		// Labels are refreshed every frame from the static counters and the saved SaveCoins_bw
		// total.
		coinLabel.text = noOfCoins.ToString ();
		samosaLabel.text = noOfSamosa.ToString ();
		totalCoins_label.text = PlayerPrefs.GetInt ("SaveCoins_bw").ToString ();
		totalCoins_Respawn.text = PlayerPrefs.GetInt ("SaveCoins_bw").ToString ();

		// The score rises by one per rendered frame, so the same play time scores higher at a
		// higher frame rate.
		if (stop_score == false) {
			ScoreCount++;
			score.text = ScoreCount.ToString ();
		}
		// Runs only while the Score_Mode1 preference is 0: setting it to 1 stops later runs, and
		// flg_unlock stops a repeat within this run.
		if (ScoreCount >= 4000 && flg_unlock == false && PlayerPrefs.GetInt ("Score_Mode1") == 0) {
			iTween.MoveTo(UnLockMode2, iTween.Hash("position" , new Vector3(0f ,UnLockMode2.transform.position.y,0) , "time" , 1 , "easetype" , iTween.EaseType.easeInBounce));
			StartCoroutine (UnlockBack());
			PlayerPrefs.SetInt ("Score_Mode1", 1);
			flg_unlock = true;
		}
		if (Input.GetKeyDown (KeyCode.UpArrow) && move_up == true) {
			print ("move up");
			if (PlayerPrefs.GetInt ("sound") == 0) {
				jumpSound.Play();
			}
			rb.AddForce (Vector3.up * up_speed, ForceMode.Impulse);
			GetComponent <Animator> ().SetTrigger ("jump_up");
		}
		// The texture toggles by parity: count 1 becomes 2 on the first press and selects texture
		// 1, and the next press makes 3 and returns to texture 0. An object with neither name
		// still changes count but no texture.
		if (Input.GetKeyDown (KeyCode.Space)) {
			count++;
			if ((count) % 2 == 0) {
				if (PlayerPrefs.GetInt ("sound") == 0) {
					ColorTransformSound.Play();
				}
				if (gameObject.name == "motuPlayer") {
					myRenderer1 [0].material.mainTexture = textures1 [1];
				} else if (gameObject.name == "patluPlayer") {
					myRenderer2 [0].material.mainTexture = textures2 [1];
				}
			} else {
				if (PlayerPrefs.GetInt ("sound") == 0) {
					ColorTransformSound.Play();
				}
				if (gameObject.name == "motuPlayer") {
					myRenderer1 [0].material.mainTexture = textures1 [0];
				} else if (gameObject.name == "patluPlayer") {
					myRenderer2 [0].material.mainTexture = textures2 [0];
				}
			}
		}

		// This check repeats every frame while the character is below -9, so one-time effects are
		// guarded: StopColorSound for the falling sound and flg_shop for the respawn panel.
		if (transform.position.y < -9.0f) {
			stop_score = true;
			move_up = false;
			RendererDisable ();
			// These are the same values the wrong-colour failure paths set; ClickJetHelp sets each
			// the other way.
			script_platform.stop_platform = false;
			CoinsMove.stop_coin = false;
			Script2.isInstantiate = true;
			JetPower.isPower = false;

			totaldist.text = ScoreCount.ToString ();
			coins_label.text = "" + noOfCoins;
			totalCoins_label.text = PlayerPrefs.GetInt ("SaveCoins_bw").ToString ();
			totalCoins_Respawn.text = PlayerPrefs.GetInt ("SaveCoins_bw").ToString ();
			if (PlayerPrefs.GetInt ("sound") == 0 && StopColorSound == true) {
				gapFallingSound.Play ();
				StopColorSound = false;
			}

			// The input colliders are disabled so taps on jump, colour change, power and pause
			// stop registering after the run ends.
			colorChange.GetComponent<BoxCollider> ().enabled = false;
			jump.GetComponent<BoxCollider> ().enabled = false;
			transparent.GetComponent<UISprite> ().enabled = true;
			power_click.GetComponent<BoxCollider> ().enabled = false;
			pause.GetComponent<BoxCollider> ().enabled = false;
			// spawn_no 3 marks a fall or endpoint, against 1 and 2 for the white and black
			// wrong-colour cases; making the body kinematic keeps it from falling further.
			if (flg_shop == false) {
				iTween.MoveTo (Resapwn, iTween.Hash ("position", new Vector3 (Resapwn.transform.position.x, 0f, 0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
				isRespawn = true;
				spawn_no = 3;
				rb.isKinematic = true;
				flg_shop = true;
			}
			// The best score is saved only when beaten, and the stored value is then submitted
			// through _GoogleService.
			if (ScoreCount > PlayerPrefs.GetInt ("save_highscore3d")) {
				highScoreCount = ScoreCount;
				PlayerPrefs.SetInt ("save_highscore3d", highScoreCount);
				_GoogleService.SubmitScore (PlayerPrefs.GetInt ("save_highscore3d"), "YOUR_LEADERBOARD_ID");
			}
			bestdist.text = PlayerPrefs.GetInt ("save_highscore3d").ToString ();
		}	
		// This is the first-run help trigger, driven by how far the base platform has moved in
		// local x.
		if (base_platform != null) {
			if (base_platform.transform.localPosition.x <= 0f && PlayerPrefs.GetInt ("help_anim_call") == 0) {
					jump_bw_3d.stop_doubleClick = true;
			}
			// Past x = -10 it pauses play with the same flags as a failure, but without the
			// respawn panel. It disables the inputs and starts the help, and flg_help2 makes this
			// happen once.
			if (base_platform.transform.localPosition.x < -10f && PlayerPrefs.GetInt ("help_anim_call") == 0 && flg_help2 == false) {
						script_platform.stop_platform = false;
						CoinsMove.stop_coin = false;
						stop_score = true;
						Script2.isInstantiate = true;
						jump_bw_3d.stop_doubleClick = true;
						colorChange.GetComponent<BoxCollider> ().enabled = false;
						jump.GetComponent<BoxCollider> ().enabled = false;
						power_click.GetComponent<BoxCollider> ().enabled = false;
						pause.GetComponent<BoxCollider> ().enabled = false;
						StartCoroutine (BubblePowerHelp ());
						flg_help2 = true;

			}

		}
	}

	/// <summary>
	/// Any platform tag (base, jetbase, black or white) lets the character jump, and the smoke
	/// takes the colour of a black or white platform.
	/// </summary>
	void OnCollisionEnter (Collision col)
	{
		print (col.gameObject.name + "...... collision enter");
		rb.WakeUp ();
		if (col.gameObject.tag == "base" || col.gameObject.tag == "jetbase" || col.gameObject.tag == "black" || col.gameObject.tag == "white") {
			move_up = true;
		}
		if (col.gameObject.tag == "black") {
			smokeParticle.startColor = Color.black;
		} else if (col.gameObject.tag == "white") {
			smokeParticle.startColor = Color.white;
		}
		// Reaching an endpoint stops the body, hides the character and sets spawn_no 3, but shows
		// no panel and saves no score here.
		if (col.gameObject.tag == "endpoint") {
			isRespawn = true;
			rb.isKinematic = true;
			RendererDisable ();
			spawn_no = 3;
		}
	}

	/// <summary>
	/// Runs every physics step while touching, so move_up and LastCollidedObj track the current
	/// contact.
	/// </summary>
	void OnCollisionStay (Collision col)
	{
		rb.WakeUp ();
		if (col.gameObject.tag == "base" || col.gameObject.tag == "jetbase" || col.gameObject.tag == "black" || col.gameObject.tag == "white") {
			move_up = true;
		}
		if (col.gameObject.tag == "endpoint") {
			rb.isKinematic = true;
			RendererDisable ();
			spawn_no = 3;
		}
		LastCollidedObj = col.gameObject;

		// Wrong-colour check by texture name: staying on a platform whose tag matches the current
		// texture (white on white, black on black) ends the run.
		if (power_on == true) {
			if (myRenderer1 [0].material.mainTexture.name == "Motu_white" || myRenderer2 [0].material.mainTexture.name == "Patlu_White") {
				if (col.gameObject.tag == "white") {
					move_up = false;
					stop_score = true;
					script_platform.stop_platform = false;
					CoinsMove.stop_coin = false;
					Script2.isInstantiate = true;
					JetPower.isPower = false;
					totaldist.text = ScoreCount.ToString ();
					coins_label.text = "" + noOfCoins;
					totalCoins_label.text = PlayerPrefs.GetInt ("SaveCoins_bw").ToString ();
					totalCoins_Respawn.text = PlayerPrefs.GetInt ("SaveCoins_bw").ToString ();
					transparent.GetComponent<UISprite> ().enabled = true;
					power_click.GetComponent<BoxCollider> ().enabled = false;
					pause.GetComponent<BoxCollider> ().enabled = false;
					// The respawn panel, sound and blast happen once per failure through flg_shop,
					// and spawn_no 1 marks the white case.
					if (flg_shop == false) {
						iTween.MoveTo (Resapwn, iTween.Hash ("position", new Vector3 (Resapwn.transform.position.x, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
						isRespawn = true;
						if (PlayerPrefs.GetInt ("sound") == 0) {
							WrongColorSound.Play ();
						}
						print ("meeee.......................");
						WrongBlastParticle.startColor = Color.white;
						WrongBlastParticle.Play ();
						spawn_no = 1;
						flg_shop = true;
					}
					if (ScoreCount > PlayerPrefs.GetInt ("save_highscore3d")) {
						highScoreCount = ScoreCount;
						PlayerPrefs.SetInt ("save_highscore3d", highScoreCount);
						_GoogleService.SubmitScore (PlayerPrefs.GetInt ("save_highscore3d"), "YOUR_LEADERBOARD_ID");
					}
					bestdist.text = " " + PlayerPrefs.GetInt ("save_highscore3d");
					RendererDisable ();
				}
			} else if (myRenderer1 [0].material.mainTexture.name == "Motu_black" || myRenderer2 [0].material.mainTexture.name == "Patlu_Black") {
				if (col.gameObject.tag == "black") {
					move_up = false;
					stop_score = true;
					script_platform.stop_platform = false;
					CoinsMove.stop_coin = false;
					Script2.isInstantiate = true;
					JetPower.isPower = false;
					totaldist.text = ScoreCount.ToString ();
					coins_label.text = "" + noOfCoins;
					totalCoins_label.text = PlayerPrefs.GetInt ("SaveCoins_bw").ToString ();
					totalCoins_Respawn.text = PlayerPrefs.GetInt ("SaveCoins_bw").ToString ();

					transparent.GetComponent<UISprite> ().enabled = true;
					power_click.GetComponent<BoxCollider> ().enabled = false;
					pause.GetComponent<BoxCollider> ().enabled = false;
					// As in the white case, the block runs once, and spawn_no 2 marks the black
					// case.
					if (flg_shop == false) {
						print ("BLACKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKK");
						iTween.MoveTo (Resapwn, iTween.Hash ("position", new Vector3 (Resapwn.transform.position.x, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
						WrongBlastParticle.startColor = Color.black;
						WrongBlastParticle.Play ();
						isRespawn = true;
						if (PlayerPrefs.GetInt ("sound") == 0) {
							WrongColorSound.Play ();
							print ("color sound  " + WrongColorSound.isPlaying);
						}
						spawn_no = 2;
						flg_shop = true;
					}
					if (ScoreCount > PlayerPrefs.GetInt ("save_highscore3d")) {
						highScoreCount = ScoreCount;
						PlayerPrefs.SetInt ("save_highscore3d", highScoreCount);
						_GoogleService.SubmitScore (PlayerPrefs.GetInt ("save_highscore3d"), "YOUR_LEADERBOARD_ID");
					}
					bestdist.text = PlayerPrefs.GetInt ("save_highscore3d").ToString ();
					RendererDisable ();
				}
			}
		}
	}

	/// <summary>
	/// Each coin or samosa raises the run counter and its saved total at once, so the totals keep
	/// pickups even if the run later fails.
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "coin") {
			Instantiate (coinParticle_gm, col.gameObject.transform.position, Quaternion.identity);
			noOfCoins++;
			PlayerPrefs.SetInt ("SaveCoins_bw", PlayerPrefs.GetInt ("SaveCoins_bw") + 1);
			if (PlayerPrefs.GetInt ("sound") == 0) {
				coinSound.Play();
			}
			Destroy (col.gameObject);
		}
		if (col.tag == "samosa") {
			Instantiate (coinParticle_gm, col.gameObject.transform.position, Quaternion.identity);
			noOfSamosa++;
			PlayerPrefs.SetInt ("SaveSamosa_bw", PlayerPrefs.GetInt ("SaveSamosa_bw") + 1);
			Destroy (col.gameObject);
			if (PlayerPrefs.GetInt ("sound") == 0) {
				coinSound.Play();
			}
		}
		// Trigger endpoints stop the body and set spawn_no 3 without hiding the character.
		if (col.gameObject.tag == "endpoint") {
			rb.isKinematic = true;
			spawn_no = 3;
		}
	}

	/// <summary>
	/// Leaving any platform clears move_up; if another platform is still touched, OnCollisionStay
	/// sets it again on the next physics step.
	/// </summary>
	void OnCollisionExit (Collision col)
	{
		if (col.gameObject.tag == "base" || col.gameObject.tag == "jetbase" || col.gameObject.tag == "black" || col.gameObject.tag == "white") {
			move_up = false;
		}
	}

	/// <summary>
	/// Hides the first two renderers of whichever character this object is, chosen by name, and
	/// stops the smoke; RendererEnable shows them again but leaves the smoke stopped.
	/// </summary>
	void RendererDisable ()
	{
		if (gameObject.name == "motuPlayer") {
			myRenderer1 [0].enabled = false;
			myRenderer1 [1].enabled = false;
		} else if (gameObject.name == "patluPlayer") {
			myRenderer2 [0].enabled = false;
			myRenderer2 [1].enabled = false;
		}
		smokeParticle.Stop ();
	}

	void RendererEnable ()
	{
		if (gameObject.name == "motuPlayer") {
			myRenderer1 [0].enabled = true;
			myRenderer1 [1].enabled = true;
		} else if (gameObject.name == "patluPlayer") {
			myRenderer2 [0].enabled = true;
			myRenderer2 [1].enabled = true;
		}
	}

	/// <summary>
	/// Returns the AllPlatforms child after LastCollidedObj (if the last contact is child 2, child
	/// 3 is returned), or null when it is not among the children.
	/// </summary>
	GameObject Respawn_CheckPlatform ()
	{
		for (int i = 0; i < AllPlatforms.transform.childCount; i++) {
			print ("last collided obj...." + LastCollidedObj.name);
			if (LastCollidedObj == AllPlatforms.transform.GetChild (i).gameObject) {
				return AllPlatforms.transform.GetChild (i + 1).gameObject;
			}
		}
		return null;
	}
}

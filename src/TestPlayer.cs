/*
 * Runs the player for the color-matching run. It counts the score every frame, collects coins and
 * samosas through triggers, and ends the run when the player rests on a platform tagged with a
 * color other than its current texture, or hits the endpoint. Other scripts share this state
 * through static flags. Ending a run sets TestPlatformMove.stopPlatform,
 * TestColorSpawn.isInstantiate, CoinsMove.stop_coin and JetPower_Color.isPower, and
 * Respawn_Color.isSaveLandColor decides in Start whether the counters carry over. The
 * help_anim_color preference records progress through the first-run help; Update, the help
 * coroutines, Start and OnCollisionEnter read and advance it. Collision callbacks repeat every
 * physics step, so one-shot flags stop the respawn panel, effects and sounds from restarting.
 */
using UnityEngine;
using System.Collections;

public class TestPlayer : MonoBehaviour {

	/// <summary>
	/// Tinted to the color of the last colored platform entered, and stopped when the player is
	/// hidden.
	/// </summary>
	public ParticleSystem smokeParticle;
	public ParticleSystem WrongBlastParticle;
	public GameObject coinParticle_gm;
	public GameObject transparent;
	public GameObject yellow;
	public GameObject red;
	public GameObject green;
	public GameObject power_click;
	public GameObject pause;
	public GameObject AllPlatforms;
	GameObject jump_touch;
	GameObject Tryagain;
	/// <summary>
	/// Set while touching a base, jetbase or colored platform, and cleared on any collision exit.
	/// It is public static so other scripts can read it.
	/// </summary>
	public static bool move_up;
	public static bool flg_help;
	public static bool flg_help2;
	public static bool flg_help3;
	public static bool flg_tween;
	/// <summary>
	/// While false, Update adds one to score_count every frame. A failed landing, the endpoint or
	/// the help freeze sets it true, which holds the score.
	/// </summary>
	public static bool flg;
	/// <summary>
	/// When false, OnCollisionStay skips the color check entirely.
	/// </summary>
	public static bool power_on;
	public static bool isRespawn;
	public static bool isHelpDown;
	GameObject UnLockMode3;
	bool StopColorSound;
	Animator fail_anim;
	/// <summary>
	/// Each character has two renderers. Element 0's main texture name is read as the character's
	/// current color, and RendererDisable/RendererEnable toggle elements 0 and 1, so each array
	/// needs at least two entries.
	/// </summary>
	public Renderer[] myRenderer1;
	public Renderer[] myRenderer2;
	public Texture[] textures1;
	public Texture[] textures2;
	Animator anim_help_color;
	Animator anim_help_color2;
	Animator anim_respawn;
	GameObject base_platform;	
	/// <summary>
	/// Last object touched in OnCollisionStay, looked up by Respawn_CheckPlatform.
	/// </summary>
	GameObject LastCollidedObj;
	bool flg_unlock;
	bool Stop_ad;
	public UILabel current_score;
	public UILabel coinLabel;
	public UILabel highScores;
	public UILabel samosaLabel;
	UILabel score;
	UILabel highScoreValue;
	UILabel Coins_Label;
	UILabel TotalCoins_Label;
	UILabel totalCoins_Respawn_color;
	int high_score_count;
	/// <summary>
	/// Counts Update frames, not distance, so at a steady 60 frames per second it reaches 7000
	/// after about 117 seconds. Being static, it keeps its value across scene loads unless Start
	/// clears it.
	/// </summary>
	public static int score_count;
	public static int noOfCoins;
	public static int noOfSamosa;
	public static int highScore_respwn_color;
	/// <summary>
	/// Records what ended the run: 1 red, 2 green and 3 yellow for a wrong-color landing, 4 for the
	/// endpoint.
	/// </summary>
	int spawn_no;
	int condition_no;
	public AudioSource coinSound;
	public AudioSource WrongColorSound;
	public AudioSource gapFallingSound;
	GameObject endPointCollider;
	GameObject Resapwn;
	Rigidbody rb; 
	/// <summary>
	/// One-shot guards. isOnce fires a wrong-color failure's panel, blast and sound once. isOnceFlg
	/// limits the starting help to the first base landing. isOnceFlg1 holds the endpoint panel drop
	/// until the next collision exit.
	/// </summary>
	bool isOnce;
	bool isOnceFlg;
	bool isOnceFlg1;
	

	
	// Use this for initialization
	void Start () {
				
		// Statics outlive the scene, so every shared flag is reset here before other code reads
		// it.
		condition_no = 0;
		move_up = false;
		flg = false;
		power_on = true;
		Stop_ad = true;
		isOnce = false;
		isRespawn = false;
		StopColorSound = true;
		isOnceFlg = false;
		isHelpDown = false;
		isOnceFlg1 = false;
		flg_help = false;
		flg_help2 = false;
		flg_tween = false;

		// The overlay stays hidden until a run ends.
		transparent.GetComponent<UISprite> ().enabled = false;
		Tryagain = GameObject.Find ("TryAgain");
		rb = GetComponent<Rigidbody>();
		rb.WakeUp();
		highScores = GameObject.Find ("HighScores").GetComponent<UILabel> ();




		// PlayerPrefs.GetInt returns 0 for a key never set, so on a first run this passes and both
		// help animators are found.
		if (PlayerPrefs.GetInt ("help_anim_color") < 3) {
			anim_help_color = GameObject.Find ("help_color").GetComponent<Animator> ();
			anim_help_color2 = GameObject.Find ("help2_label").GetComponent<Animator> ();
		}

		Resapwn= GameObject.Find ("Respawn");
		anim_respawn= GameObject.Find ("Respawn").GetComponent<Animator>();

		score = GameObject.Find ("TotalDistLabel").GetComponent<UILabel> ();
		highScoreValue = GameObject.Find ("bestDistLabel").GetComponent<UILabel> ();
		Coins_Label = GameObject.Find ("Coins_Label").GetComponent<UILabel> ();
		TotalCoins_Label = GameObject.Find ("TotalCoinsLabel").GetComponent<UILabel> ();
		totalCoins_Respawn_color = GameObject.Find ("TotalCoinRespawn_color").GetComponent<UILabel> ();
		base_platform = GameObject.FindGameObjectWithTag ("base");
		jump_touch = GameObject.Find ("jump");

		UnLockMode3 = GameObject.Find ("UnLock_Mode3");
		endPointCollider = GameObject.Find ("endPoint");

		// Values 1 and 2 mean the tutorial finished earlier. The color buttons start at full size,
		// and the value is pinned to 2, which OnCollisionEnter uses to replay the short help on
		// the first base landing.
		if (PlayerPrefs.GetInt ("help_anim_color") == 1 || PlayerPrefs.GetInt ("help_anim_color") == 2) {
			yellow.transform.localScale=new Vector3(1f,1f,1f);
			red.transform.localScale=new Vector3(1f,1f,1f);
			green.transform.localScale=new Vector3(1f,1f,1f);
			PlayerPrefs.SetInt("help_anim_color",2);
		}

		move_up = false;

		// When isSaveLandColor is true the run resumes. score_count, noOfCoins and noOfSamosa keep
		// their values, and the best-score label shows highScore_respwn_color, which Start stored
		// on a fresh run, instead of rereading the preference.
		if(Respawn_Color.isSaveLandColor==false)
		{
		score_count = 0;
		noOfCoins = 0;
		noOfSamosa = 0;
		spawn_no = 0;
			TestColorJump.stop_doubleClick=true;
		highScore_respwn_color=PlayerPrefs.GetInt ("save_highscore_3d");

		highScores.text = PlayerPrefs.GetInt ("save_highscore_3d").ToString ();
		}
		else if(Respawn_Color.isSaveLandColor==true)
		{
			highScores.text=highScore_respwn_color.ToString();
		}
	}

	IEnumerator AnimCall()
	{
		// Drops the Respawn panel to y 0, keeping its x. MoveTo returns at once, so the 0.1 second
		// wait below does not wait for the half-second tween.
		iTween.MoveTo(Resapwn , iTween.Hash ("position", new Vector3(Resapwn.transform.position.x,0,0), "time", 0.5f, "easetype", iTween.EaseType.easeInBounce));
		yield return new WaitForSeconds(0.1f);	
	}


	IEnumerator help_tweening()
	{
		// Timeline measured from the call. The help text drops at 0.5 s. The yellow, red and green
		// buttons start scaling at 0.5, 2.5 and 4.5 s. The world unfreezes at 5.5 s and the text
		// rises at 10.5 s. Writing 1 at the end stops Update from restarting this, and the next
		// Start turns 1 into 2.
		yield return new WaitForSeconds(0.5f);
		anim_help_color2.SetTrigger ("help1down");
		isHelpDown = true;
		TestColorJump.stop_doubleClick = true;
		yellow.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(2f);
		red.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(2f);
		green.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(1f);
		TestPlatformMove.stopPlatform = false;
		TestColorSpawn.isInstantiate = false;
		CoinsMove.stop_coin = true;
		flg = false;
		// Re-enables the three inputs that Update disabled when it froze the run.
		jump_touch.GetComponent<BoxCollider> ().enabled = true;
		power_click.GetComponent<BoxCollider> ().enabled=true;
		pause.GetComponent<BoxCollider> ().enabled=true;
		yield return new WaitForSeconds(5);
		anim_help_color2.SetTrigger ("help1up");
		TestColorJump.stop_doubleClick = false;
		isHelpDown = false;
		PlayerPrefs.SetInt ("help_anim_color", 1);
	}


	IEnumerator help_Desc_alwaysAtStarting()
	{
		// Short help for later runs. After 1 second the text drops for 5 seconds, and double-click
		// stays blocked while it is down.
		yield return new WaitForSeconds(1f);
		anim_help_color2.SetTrigger ("help1down");
		isHelpDown = true;
		TestColorJump.stop_doubleClick = true;
		yield return new WaitForSeconds(5);
		anim_help_color2.SetTrigger ("help1up");
		TestColorJump.stop_doubleClick = false;
		isHelpDown = false;

	}

	IEnumerator UnlockBack()
	{
		// Slides the unlock banner back out to x 10 over 2 seconds, 5 seconds after Update slid it
		// in to x 0.
		yield return new WaitForSeconds (5);
		iTween.MoveTo(UnLockMode3, iTween.Hash("position",new Vector3(10,UnLockMode3.transform.position.y,0),"time",2,"easetype",iTween.EaseType.linear));
	}

	// Update is called once per frame
	void Update () {


		// Labels refresh every frame from the static counters, so changes from OnTriggerEnter or
		// values carried over by Start appear without further calls.
		coinLabel.text = noOfCoins.ToString ();
		samosaLabel.text = noOfSamosa.ToString ();


		if (flg == false) {
			score_count++;
			current_score.text = score_count.ToString ();
		}

		// flg_unlock limits this to once per instance and the Score_Mode2 preference to once ever,
		// so the banner shows only the first time any run reaches 7000.
		if (score_count >= 7000 && flg_unlock == false && PlayerPrefs.GetInt ("Score_Mode2") == 0) {
			iTween.MoveTo (UnLockMode3, iTween.Hash ("position", new Vector3 (0, UnLockMode3.transform.position.y, 0), "time", 1, "easetype", iTween.EaseType.easeInBounce));
			 StartCoroutine (UnlockBack ());
			PlayerPrefs.SetInt ("Score_Mode2", 1);
			flg_unlock = true;
		}

		// Tutorial trigger, driven by how far the base platform has moved left. It acts only while
		// help_anim_color is still 0.
		if (base_platform != null) {
			// This is checked before the x < 10 branch because any x below -30 also satisfies that
			// one. At x = -35 this branch starts help_tweening once, guarded by flg_tween; at x =
			// 0 the lower branch runs instead.
			if (base_platform.transform.position.x < -30 && flg_tween == false && PlayerPrefs.GetInt ("help_anim_color") == 0) {

				if(flg_help3==false)
				{
					TestPlatformMove.stopPlatform = true;
					TestColorSpawn.isInstantiate = true;
					CoinsMove.stop_coin = false;
				TestColorJump.stop_doubleClick = true;
				power_click.GetComponent<BoxCollider> ().enabled=false;
				pause.GetComponent<BoxCollider> ().enabled=false;
					flg = true;
					jump_touch.GetComponent<BoxCollider> ().enabled = false;
				}
				TestColorJump.stop_doubleClick = true;
				StartCoroutine (help_tweening ());
				flg_tween = true;
			} else if (base_platform.transform.position.x < 10 && PlayerPrefs.GetInt ("help_anim_color") == 0) {
				if (flg_help == false) {
					anim_help_color.SetTrigger ("help1down");
					flg_help = true;
					TestColorJump.stop_doubleClick = true;
				}
				// Unless flg_help2 is set, this freeze is reapplied every frame while the base x
				// is from -30 up to 10.
				if (flg_help2 == false) {
					TestPlatformMove.stopPlatform = true;
					TestColorSpawn.isInstantiate = true;
					CoinsMove.stop_coin = false;
					TestColorJump.stop_doubleClick = true;
				power_click.GetComponent<BoxCollider> ().enabled=false;
				pause.GetComponent<BoxCollider> ().enabled=false;
					flg = true;
					jump_touch.GetComponent<BoxCollider> ().enabled = false;
				}
			}
		}
	


	}

	void OnCollisionEnter(Collision col)
	{
		rb.WakeUp();
		// The first base landing replays the short help only when the tutorial is done (value 2)
		// and this is a fresh run rather than a resumed one.
		if (col.gameObject.tag == "base" && isOnceFlg==false) {

			if(PlayerPrefs.GetInt("help_anim_color")==2 && Respawn_Color.isSaveLandColor==false)
			{
				StartCoroutine(help_Desc_alwaysAtStarting());
			}
			isOnceFlg=true;


		}

		// Reaching the endpoint ends the run like a wrong-color landing. The kinematic body stops
		// physics from moving the player, the player is hidden, scrolling and spawning stop, and
		// the overlay covers input.
		if (col.gameObject.tag == "endpoint") {
			print("end.......");
			flg = true;
			rb.isKinematic=true;
			RendererDisable();
			TestPlatformMove.stopPlatform = true;
			TestColorSpawn.isInstantiate = true;
			CoinsMove.stop_coin = false;
			JetPower_Color.isPower=false;
			transparent.GetComponent<UISprite> ().enabled=true;
			power_click.GetComponent<BoxCollider> ().enabled=false;
			pause.GetComponent<BoxCollider> ().enabled=false;

			// Guarded by isOnceFlg1, which OnCollisionExit clears, and skipped while
			// Respawn_Color.isTryAgainCall is set.
			if(Respawn_Color.isTryAgainCall==false && isOnceFlg1==false)
			{
				print("end point ...respawn down....");
			iTween.MoveTo(Resapwn , iTween.Hash ("position", new Vector3(Resapwn.transform.position.x,0,0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
			spawn_no=4;
				isRespawn=true;
				isOnceFlg1=true;
			}
			score.text = score_count.ToString();
			Coins_Label.text = noOfCoins.ToString();
			TotalCoins_Label.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();
			totalCoins_Respawn_color.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();

			// Saves and submits only a strictly higher score. Because flg holds score_count, a
			// repeat call with the same count does nothing.
			if (score_count > PlayerPrefs.GetInt ("save_highscore_3d")) {
				high_score_count = score_count;
				PlayerPrefs.SetInt ("save_highscore_3d", high_score_count);
				_GoogleService.SubmitScore (PlayerPrefs.GetInt ("save_highscore_3d"), "YOUR_LEADERBOARD_ID");
			}

			highScoreValue.text = PlayerPrefs.GetInt ("save_highscore_3d").ToString ();
			// A sound preference of 0 means sound on. StopColorSound plays the fall sound once per
			// scene.
			if(PlayerPrefs.GetInt("sound")==0 && StopColorSound==true)
			{
				gapFallingSound.Play();
				StopColorSound=false;
			}
		}

		if (col.gameObject.tag == "endpoint2") {
			condition_no=1;
			print("end 2.......");
		}

		if (col.gameObject.tag == "base" || col.gameObject.tag == "red" || col.gameObject.tag == "jetbase" || col.gameObject.tag == "yellow" || col.gameObject.tag == "green"  ) {
			move_up = true;
		}

		// Smoke takes the color of the last colored platform entered; base and jetbase leave it
		// unchanged.
		if (col.gameObject.tag == "red") {
			smokeParticle.startColor=Color.red;
		} else if (col.gameObject.tag == "yellow") {
			smokeParticle.startColor=Color.yellow;
		}

		else if (col.gameObject.tag == "green") {
			smokeParticle.startColor=Color.green;
		}
	}



	 void OnCollisionStay(Collision col)
	{
		// Runs every physics step for each contact, which is why the failure branches below lean
		// on isOnce and the high-score comparison.
		rb.WakeUp();
		LastCollidedObj = col.gameObject;

		// Repeats the endpoint stop each step, keeping the player kinematic and hidden and
		// spawn_no at 4.
		if (col.gameObject.tag == "endpoint") {

			rb.isKinematic=true;
			RendererDisable();
			spawn_no=4;
		}
		
		
		if (col.gameObject.tag == "base" || col.gameObject.tag == "jetbase" || col.gameObject.tag == "red" || col.gameObject.tag == "yellow" || col.gameObject.tag == "green"  ) {
			move_up = true;
		}


		if (power_on == true) {


			// PlayerSelected 1 checks Motu's textures and 2 checks Patlu's; any other value skips
			// the color check.
			if (PlayerPrefs.GetInt ("PlayerSelected") == 1) {

				string PlatformTag = col.gameObject.tag;
				CheckForMotu (PlatformTag);

			} else if (PlayerPrefs.GetInt ("PlayerSelected") == 2) {

				string PlatformTag = col.gameObject.tag;
				CheckForPatlu (PlatformTag);

			} 
		}

	}

	void OnCollisionExit(Collision col)
	{
		// Any exit, whatever the tag, clears move_up and re-arms the endpoint panel guard.
		isOnceFlg1 = false;
		move_up = false;
		if (col.gameObject.tag =="base" ||col.gameObject.tag == "jetbase" || col.gameObject.tag == "red" || col.gameObject.tag == "yellow" || col.gameObject.tag == "green") {

			move_up = false;
		
		}

	}

	void OnTriggerEnter(Collider col)
	{
		// Each coin adds to the run count and to the SaveCoins_Color total kept across runs. It is
		// then destroyed so its trigger cannot count twice.
		if (col.tag == "coin") {

			Instantiate (coinParticle_gm, col.gameObject.transform.position, Quaternion.identity);
			noOfCoins++;
			Destroy(col.gameObject);
			PlayerPrefs.SetInt("SaveCoins_Color",PlayerPrefs.GetInt("SaveCoins_Color") + 1);
			if(PlayerPrefs.GetInt("sound")==0)
			{
				coinSound.Play();
			}
		} 

		if (col.tag == "samosa") {

			// Samosas follow the coin path but add to SaveSamosa_color, and reuse the coin
			// particle and sound.
			noOfSamosa++;
			Instantiate (coinParticle_gm, col.gameObject.transform.position, Quaternion.identity);
			PlayerPrefs.SetInt("SaveSamosa_color",PlayerPrefs.GetInt("SaveSamosa_color") + 1);
			if(PlayerPrefs.GetInt("sound")==0)
			{
				coinSound.Play();
			}
			Destroy(col.gameObject);
		} 
	}

	void RendererDisable()
	{
		// Hides the character matching this object's name. A name other than motuPlayer or
		// patluPlayer only stops the smoke.
		if (gameObject.name == "motuPlayer") {
			myRenderer1 [0].enabled = false;
			myRenderer1 [1].enabled = false;
		} else if (gameObject.name == "patluPlayer") {
			myRenderer2 [0].enabled = false;
			myRenderer2 [1].enabled = false;
		}

		smokeParticle.Stop ();
	}

	void RendererEnable()
	{
		// Shows the named character's two renderers again; the smoke is not restarted here.
		if (gameObject.name == "motuPlayer") {
			myRenderer1 [0].enabled=true;
			myRenderer1 [1].enabled=true;
		} else if (gameObject.name == "patluPlayer") {
			myRenderer2 [0].enabled=true;
			myRenderer2 [1].enabled=true;
		}
	}

	GameObject Respawn_CheckPlatform()
	{

		// Returns the child after LastCollidedObj under AllPlatforms, for example child 3 when the
		// last contact was child 2, or null when LastCollidedObj is not a direct child.
		for(int j=0;j<AllPlatforms.transform.childCount;j++)
		{
			if(LastCollidedObj==AllPlatforms.transform.GetChild(j).gameObject)
			{
				return AllPlatforms.transform.GetChild(j+1).gameObject;
			}
		}

		return null;
	}

	void CheckForMotu(string PlatformTag)
	{

		// Landing on a colored platform of another tag fails the run, while base, jetbase or the
		// matching color pass. String comparison is case-sensitive, so texture names must match
		// exactly as written.
		if (myRenderer1 [0].material.mainTexture.name == "Motu_yellow") {

			if (PlatformTag == "red" || PlatformTag == "green") {
				
				RendererDisable ();
				flg = true;

				TestPlatformMove.stopPlatform = true;
				TestColorSpawn.isInstantiate = true;
				CoinsMove.stop_coin = false;
				JetPower_Color.isPower=false;
				transparent.GetComponent<UISprite> ().enabled=true;
				power_click.GetComponent<BoxCollider> ().enabled=false;
				pause.GetComponent<BoxCollider> ().enabled=false;
				// Disabling this collider keeps the endpoint object from producing a collision
				// after this failure.
				endPointCollider.GetComponent<BoxCollider> ().enabled=false;
				// Because this method runs every physics step, isOnce confines the panel drop,
				// blast and sound to the first step, and only Start clears it.
				// Respawn_Color.isTryAgainCall also suppresses them.
				if(isOnce==false && Respawn_Color.isTryAgainCall==false)
				{		
					print("condition1.....");
					iTween.MoveTo(Resapwn , iTween.Hash ("position", new Vector3(Resapwn.transform.position.x,0,0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
					isRespawn=true;
					if (PlatformTag == "red") {
					WrongBlastParticle.startColor=Color.red;
						WrongBlastParticle.Play();
					spawn_no=1;
					}
					if (PlatformTag == "green") {
					WrongBlastParticle.startColor=Color.green;
						WrongBlastParticle.Play();
					spawn_no=2;
					}
				
					if(PlayerPrefs.GetInt("sound")==0)
					{
						WrongColorSound.Play();
					}
					isOnce=true;
				}

				// The labels and high score are rewritten on every step of contact. The writes
				// repeat the same values because flg has stopped score_count.
				score.text = score_count.ToString();
				Coins_Label.text = noOfCoins.ToString();
				TotalCoins_Label.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();
				totalCoins_Respawn_color.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();
				
				if (score_count > PlayerPrefs.GetInt ("save_highscore_3d")) {
					high_score_count = score_count;
					PlayerPrefs.SetInt ("save_highscore_3d", high_score_count);
					_GoogleService.SubmitScore (PlayerPrefs.GetInt ("save_highscore_3d"), "YOUR_LEADERBOARD_ID");
				}



				highScoreValue.text = PlayerPrefs.GetInt ("save_highscore_3d").ToString ();
			}


		}

		else if (myRenderer1 [0].material.mainTexture.name == "Motu_red") {

			// Red fails on yellow (spawn_no 3) or green (spawn_no 2).
			if (PlatformTag == "yellow" || PlatformTag == "green") {
				
				RendererDisable ();
				flg = true;

				TestPlatformMove.stopPlatform = true;
				TestColorSpawn.isInstantiate = true;
				CoinsMove.stop_coin = false;
				JetPower_Color.isPower=false;
				transparent.GetComponent<UISprite> ().enabled=true;
				power_click.GetComponent<BoxCollider> ().enabled=false;
				pause.GetComponent<BoxCollider> ().enabled=false;
				endPointCollider.GetComponent<BoxCollider> ().enabled=false;
				if(isOnce==false && Respawn_Color.isTryAgainCall==false)
				{
					print("condition2...");
					iTween.MoveTo(Resapwn , iTween.Hash ("position", new Vector3(Resapwn.transform.position.x,0,0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
					isRespawn=true;
					if (PlatformTag == "yellow") {
					WrongBlastParticle.startColor=Color.yellow;
						WrongBlastParticle.Play();
					spawn_no=3;
					}
					if (PlatformTag == "green") {
					WrongBlastParticle.startColor=Color.green;
						WrongBlastParticle.Play();
					spawn_no=2;
					}
				
					if(PlayerPrefs.GetInt("sound")==0)
					{
						WrongColorSound.Play();
					}
					isOnce=true;
				}
				
				score.text = score_count.ToString();
				Coins_Label.text = noOfCoins.ToString();
				TotalCoins_Label.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();
				totalCoins_Respawn_color.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();
			
				if (score_count > PlayerPrefs.GetInt ("save_highscore_3d")) {
					high_score_count = score_count;
					PlayerPrefs.SetInt ("save_highscore_3d", high_score_count);
					_GoogleService.SubmitScore (PlayerPrefs.GetInt ("save_highscore_3d"), "YOUR_LEADERBOARD_ID");
				}


				// This branch writes the best score with a leading space, unlike the yellow and
				// green branches.
				highScoreValue.text =  " " + PlayerPrefs.GetInt ("save_highscore_3d");

			}


		}

		else if(myRenderer1[0].material.mainTexture.name == "Motu_green")
		{
			
			// Green fails on red (spawn_no 1) or yellow (spawn_no 3).
			if(PlatformTag == "yellow" || PlatformTag == "red")
			{
				RendererDisable();
				flg=true;
				TestPlatformMove.stopPlatform=true;
				TestColorSpawn.isInstantiate=true;
				CoinsMove.stop_coin = false;
				JetPower_Color.isPower=false;
				transparent.GetComponent<UISprite> ().enabled=true;
				power_click.GetComponent<BoxCollider> ().enabled=false;
				pause.GetComponent<BoxCollider> ().enabled=false;
				endPointCollider.GetComponent<BoxCollider> ().enabled=false;
				if(isOnce==false && Respawn_Color.isTryAgainCall==false)
				{
					print("condition3...");
					iTween.MoveTo(Resapwn , iTween.Hash ("position", new Vector3(Resapwn.transform.position.x,0,0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
					isRespawn=true;
					if (PlatformTag == "red") {
					WrongBlastParticle.startColor=Color.red;
						WrongBlastParticle.Play();
						spawn_no=1;
					}
					if (PlatformTag == "yellow") {
					WrongBlastParticle.startColor=Color.yellow;
						WrongBlastParticle.Play();
						spawn_no=3;
					}

					if(PlayerPrefs.GetInt("sound")==0)
					{
						WrongColorSound.Play();
					}
					isOnce=true;
				}
				
				score.text = score_count.ToString();
				Coins_Label.text = noOfCoins.ToString();
				TotalCoins_Label.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();
				totalCoins_Respawn_color.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();
				
				
				if (score_count > PlayerPrefs.GetInt ("save_highscore_3d")) {
					high_score_count = score_count;
					PlayerPrefs.SetInt ("save_highscore_3d", high_score_count);
					_GoogleService.SubmitScore (PlayerPrefs.GetInt ("save_highscore_3d"), "YOUR_LEADERBOARD_ID");
				}

				highScoreValue.text = PlayerPrefs.GetInt ("save_highscore_3d").ToString ();
				
			}
		}

	}



	void CheckForPatlu(string PlatformTag)
	{
		// Same rules as CheckForMotu, using myRenderer2[0] and the Patlu texture names, whose
		// capitalisation differs between colors.
		if (myRenderer2 [0].material.mainTexture.name == "Patlu_Yellow") {

			if (PlatformTag == "red" || PlatformTag == "green") {

				RendererDisable();
				flg = true;
			
				TestPlatformMove.stopPlatform = true;
				TestColorSpawn.isInstantiate = true;
				CoinsMove.stop_coin = false;
				JetPower_Color.isPower=false;
				transparent.GetComponent<UISprite> ().enabled=true;
				power_click.GetComponent<BoxCollider> ().enabled=false;
				pause.GetComponent<BoxCollider> ().enabled=false;
				endPointCollider.GetComponent<BoxCollider> ().enabled=false;
				if(isOnce==false && Respawn_Color.isTryAgainCall==false)
				{
					print("patlu condition1");
					iTween.MoveTo(Resapwn , iTween.Hash ("position", new Vector3(Resapwn.transform.position.x,0,0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
					isRespawn=true;

					if (PlatformTag == "red") {
						print("red...............................");
						WrongBlastParticle.startColor=Color.red;
						WrongBlastParticle.Play();
						spawn_no=1;
					}

					if (PlatformTag == "green") {
						print("green...............................");
						WrongBlastParticle.startColor=Color.green;
						WrongBlastParticle.Play();
						spawn_no=2;
					}

					if(PlayerPrefs.GetInt("sound")==0)
					{
						WrongColorSound.Play();
					}
					isOnce=true;
				}
				
				score.text = score_count.ToString();
				Coins_Label.text = noOfCoins.ToString();
				TotalCoins_Label.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();
				totalCoins_Respawn_color.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();
				
				if (score_count > PlayerPrefs.GetInt ("save_highscore_3d")) {
					high_score_count = score_count;
					PlayerPrefs.SetInt ("save_highscore_3d", high_score_count);
					_GoogleService.SubmitScore (PlayerPrefs.GetInt ("save_highscore_3d"), "YOUR_LEADERBOARD_ID");
				}

				highScoreValue.text = PlayerPrefs.GetInt ("save_highscore_3d").ToString ();
			}


		}

		else if (myRenderer2 [0].material.mainTexture.name == "Patlu_red") {

			// Red fails on yellow (spawn_no 3) or green (spawn_no 2).
			if (PlatformTag == "yellow" || PlatformTag == "green") {
				
				RendererDisable ();
				flg = true;

				TestPlatformMove.stopPlatform = true;
				TestColorSpawn.isInstantiate = true;
				CoinsMove.stop_coin = false;
				JetPower_Color.isPower=false;
				transparent.GetComponent<UISprite> ().enabled=true;
				power_click.GetComponent<BoxCollider> ().enabled=false;
				pause.GetComponent<BoxCollider> ().enabled=false;
				endPointCollider.GetComponent<BoxCollider> ().enabled=false;
				if(isOnce==false && Respawn_Color.isTryAgainCall==false)
				{
					print("patlu condition2");
					iTween.MoveTo(Resapwn , iTween.Hash ("position", new Vector3(Resapwn.transform.position.x,0,0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
					isRespawn=true;
					
					if (PlatformTag == "yellow") {
						print("yellow...............................");
						WrongBlastParticle.startColor=Color.yellow;
						WrongBlastParticle.Play();
						spawn_no=3;
					}
					
					if (PlatformTag == "green") {
						print("green...............................");
						WrongBlastParticle.startColor=Color.green;
						WrongBlastParticle.Play();
						spawn_no=2;
					}

					if(PlayerPrefs.GetInt("sound")==0)
					{
						WrongColorSound.Play();
					}
					isOnce=true;
				}
				
				score.text = score_count.ToString();
				Coins_Label.text = noOfCoins.ToString();
				TotalCoins_Label.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();
				totalCoins_Respawn_color.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();
				if (score_count > PlayerPrefs.GetInt ("save_highscore_3d")) {
					high_score_count = score_count;
					PlayerPrefs.SetInt ("save_highscore_3d", high_score_count);
					_GoogleService.SubmitScore (PlayerPrefs.GetInt ("save_highscore_3d"), "YOUR_LEADERBOARD_ID");
				}

				// Leading-space format, as in Motu's red branch.
				highScoreValue.text =  " " + PlayerPrefs.GetInt ("save_highscore_3d");
			}


		}

		else if (myRenderer2 [0].material.mainTexture.name == "Patlu_Green") {

			// Green fails on red (spawn_no 1) or yellow (spawn_no 3).
			if (PlatformTag == "yellow" || PlatformTag == "red") {

				RendererDisable ();
				flg = true;

				TestPlatformMove.stopPlatform = true;
				TestColorSpawn.isInstantiate = true;
				CoinsMove.stop_coin = false;
				JetPower_Color.isPower=false;
				transparent.GetComponent<UISprite> ().enabled=true;
				power_click.GetComponent<BoxCollider> ().enabled=false;
				pause.GetComponent<BoxCollider> ().enabled=false;
				endPointCollider.GetComponent<BoxCollider> ().enabled=false;
				if(isOnce==false && Respawn_Color.isTryAgainCall==false)
				{
					print("patlu condition3");
					iTween.MoveTo(Resapwn , iTween.Hash ("position", new Vector3(Resapwn.transform.position.x,0,0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
					isRespawn=true;

					if (PlatformTag == "red") {
						print("red...............................");
						WrongBlastParticle.startColor=Color.red;
						WrongBlastParticle.Play();
						spawn_no=1;
					}

					if (PlatformTag == "yellow") {
						print("yellow...............................");
						WrongBlastParticle.startColor=Color.yellow;
						WrongBlastParticle.Play();
						spawn_no=3;
					}

					if(PlayerPrefs.GetInt("sound")==0)
					{
						WrongColorSound.Play();
					}
					isOnce=true;
				}
				
				score.text = score_count.ToString();
				Coins_Label.text = noOfCoins.ToString();
				TotalCoins_Label.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();
				totalCoins_Respawn_color.text=PlayerPrefs.GetInt("SaveCoins_Color").ToString();
				
				if (score_count > PlayerPrefs.GetInt ("save_highscore_3d")) {
					high_score_count = score_count;
					PlayerPrefs.SetInt ("save_highscore_3d", high_score_count);
					_GoogleService.SubmitScore (PlayerPrefs.GetInt ("save_highscore_3d"), "YOUR_LEADERBOARD_ID");
				}

				highScoreValue.text = PlayerPrefs.GetInt ("save_highscore_3d").ToString ();
			}


		}
	}
}

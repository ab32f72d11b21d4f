/*
 * Runs the player in the tutorial run of a two-colour platform game. Update counts score once per
 * frame, jumps on Up Arrow while the player touches something, swaps between two textures on
 * Space, and handles falls and respawns. Trigger volumes on the platforms call StopAll and start
 * coroutines that show a jump or colour-change prompt and raise one of the help1–help6 stage
 * flags. Update polls those flags against jump_bw_3d_help.playerJumped and
 * Color_Change_help.colorchanged, then resumes the run. Static flags such as stop_score, move_up
 * and script_platform.stop_platform link this script with the others that move the level.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public class player_move3d_help : MonoBehaviour
{
	/// <summary>
	/// Renderers used when this object is named "motuPlayer". Element 0 gets the colour texture;
	/// elements 0 and 1 are shown and hidden together.
	/// </summary>
	public Renderer[] myRenderer1;

	public Renderer[] myRenderer2;

	/// <summary>
	/// Elements 0 and 1 are the two colour states that Space toggles between; textures2 plays the
	/// same role for "patluPlayer".
	/// </summary>
	public Texture[] textures1;

	public Texture[] textures2;

	private Rigidbody rb;

	public float up_speed;

	/// <summary>
	/// Its parity picks the texture. It starts at 1, so the first Space makes it 2 (even) and
	/// applies texture 1, and the next makes it 3 and applies texture 0.
	/// </summary>
	private int count;

	private int ScoreCount;

	private int highScoreCount;

	private int noOfCoins;

	private int totalCoins;

	private bool StopColorSound;

	/// <summary>
	/// Holds 0 at start and 3 after a fall or endpoint contact. The respawn block in Update
	/// branches on 1, 2 and 3, then sets it to 4 so the same respawn is not handled twice.
	/// </summary>
	private int spawn_no;

	private Animator anim_fail;

	private Animator anim_respawn;

	/// <summary>
	/// Static, so it is shared by every instance and survives scene reloads; Start resets it. While
	/// it is false, Update adds one to ScoreCount every frame.
	/// </summary>
	public static bool stop_score;

	/// <summary>
	/// True only while a collision persists (OnCollisionStay) and cleared on any OnCollisionExit,
	/// so Up Arrow jumps work only while the player is in contact with something.
	/// </summary>
	public static bool move_up;

	public static bool stop_coins;

	public static bool power_on;

	public static bool flg_help;

	public static bool flg_help2;

	public static bool isRespawn;

	public UILabel coinLabel;

	public UILabel samosaLabel;

	public ParticleSystem smokeParticle;

	public ParticleSystem WrongBlastParticle;

	public ParticleSystem coinParticle;

	public AudioSource coinSound;

	public AudioSource ColorTransformSound;

	public AudioSource jumpSound;

	public AudioSource WrongColorSound;

	public AudioSource gapFallingSound;

	public GameObject coinParticle_gm;

	public GameObject transparent;

	public GameObject power_click;

	public GameObject pause;

	public GameObject AllPlatforms;

	private int noOfSamosa;

	public static bool flg = false;

	/// <summary>
	/// Makes the respawn animation trigger fire once per loss even though the loss checks run every
	/// frame. The respawn handling in Update clears it again.
	/// </summary>
	private bool flg_shop;

	private bool flg_unlock;

	private UILabel totaldist;

	private UILabel bestdist;

	private UILabel coins_label;

	private UILabel totalCoins_label;

	private UILabel score;

	private UILabel highScores;

	private UILabel totalCoins_Respawn;

	[HideInInspector]
	public AudioSource MotuSound;

	[HideInInspector]
	public AudioSource PlayAreaSound;

	private bool flgJetHelp;

	public GameObject jumpHelp;

	public GameObject ColorChangeHelp;

	public GameObject HelpPopUp;

	public GameObject start_label;

	public GameObject start_btn;

	private GameObject base_platform;

	private GameObject colorChange;

	private GameObject jump;

	/// <summary>
	/// Keeps the pre-tutorial popup coroutine from starting more than once when the player touches
	/// the "base" object repeatedly.
	/// </summary>
	private bool isCallOnce;

	private bool helpjumpstopplayerup;

	/// <summary>
	/// The help flags are tutorial stage markers. Coroutines raise them, and Update clears each one
	/// once the awaited jump, colour change or platform exit has happened.
	/// </summary>
	private bool help1;

	private bool help2;

	private bool help3;

	private bool help4;

	private bool help5;

	private bool help6;

	/// <summary>
	/// Set when the player leaves platform child 1. The help5 stage waits on it before the mid-air
	/// colour-change step.
	/// </summary>
	private bool exit1;

	private bool exit2;

	private bool exit3;

	private bool exit4;

	private GameObject tryAgain;

	private GameObject UnLockMode2;

	/// <summary>
	/// Rewritten on every frame of contact, so it holds the most recent thing touched.
	/// Respawn_CheckPlatform uses it to choose the colour after a respawn.
	/// </summary>
	private GameObject LastCollidedObj;

	private GameObject Power_bar;

	private Animator anim_help_bw;

	private static int failedNoInt = 0;

	public static bool isAdShow = false;

	private void Awake()
	{
	}

	private void Start()
	{
		// The starting texture and the popup text both need the object name and the PlayerPrefs
		// selection to agree. If they don't, the texture and text set elsewhere in the scene stay
		// as they are.
		if (gameObject.name == "motuPlayer" && PlayerPrefs.GetInt("PlayerSelected") == 1)
		{
			myRenderer1[0].material.mainTexture = textures1[0];
			HelpPopUp.transform.GetChild(0).GetComponent<UILabel>().text = "Let's play the Best 3D Color Switch game......\nSimply run & Tap to Switch the color of motu";
		}
		else if (gameObject.name == "patluPlayer" && PlayerPrefs.GetInt("PlayerSelected") == 2)
		{
			myRenderer2[0].material.mainTexture = textures2[0];
			HelpPopUp.transform.GetChild(0).GetComponent<UILabel>().text = "Let's play the Best 3D Color Switch game......\nSimply run & Tap to Switch the color of patlu";
		}
		rb = GetComponent<Rigidbody>();
		ScoreCount = 0;
		count = 1;
		noOfCoins = 0;
		spawn_no = 0;
		stop_score = false;
		stop_coins = true;
		power_on = true;
		StopColorSound = true;
		flg = false;
		flg_help = false;
		flg_help2 = false;
		flg_unlock = false;
		flgJetHelp = false;
		isRespawn = false;
		isCallOnce = false;
		script_platform.move_distance = 5f;
		// Sets gravity for the whole physics scene, not just this body, so every Rigidbody falls
		// at -20 on the y axis while this scene is running.
		Physics.gravity = new Vector3(0f, -20f, 0f);
		power_click.GetComponent<BoxCollider>().enabled = false;
		pause.GetComponent<BoxCollider>().enabled = false;
		// These are instance fields, but resetting them here together with the statics above makes
		// a reloaded scene start the tutorial from its first stage.
		help1 = help2 = help3 = help4 = help5 = help6 = exit1 = exit2 = exit3 = exit4 = false;
		helpjumpstopplayerup = false;
		jumpHelp.SetActive(false);
		ColorChangeHelp.SetActive(false);
		start_label.SetActive(false);
		start_btn.SetActive(false);
		// GameObject.Find matches only active objects, so every named UI object looked up here
		// must be active when Start runs.
		score = GameObject.Find("Score").GetComponent<UILabel>();
		highScores = GameObject.Find("HighScores").GetComponent<UILabel>();
		highScores.text = PlayerPrefs.GetInt("save_highscore3d").ToString();
		totaldist = GameObject.Find("TotalDistLabel").GetComponent<UILabel>();
		bestdist = GameObject.Find("bestDistLabel").GetComponent<UILabel>();
		coins_label = GameObject.Find("CoinsLabel").GetComponent<UILabel>();
		totalCoins_label = GameObject.Find("TotalCoinsLabel").GetComponent<UILabel>();
		totalCoins_Respawn = GameObject.Find("TotalCoinsRespawn").GetComponent<UILabel>();
		tryAgain = GameObject.Find("TryAgain");
		transparent.GetComponent<UISprite>().enabled = false;
		base_platform = GameObject.FindGameObjectWithTag("base");
		colorChange = GameObject.Find("colorchange");
		jump = GameObject.Find("jump");
		anim_help_bw = GameObject.Find("help_bw").GetComponent<Animator>();
		anim_respawn = GameObject.Find("Respawn").GetComponent<Animator>();
		UnLockMode2 = GameObject.Find("UnLock_Mode2");
		Power_bar = GameObject.Find("power_bar");
		// The jump button stays off until a tutorial coroutine enables it.
		jump.GetComponent<BoxCollider>().enabled = false;
		rb.WakeUp();
	}

	private IEnumerator AnimCall()
	{
		// Slides the tryAgain object to height 1.8 over half a second, keeping its x position.
		iTween.MoveTo(tryAgain, iTween.Hash("position", new Vector3(tryAgain.transform.position.x, 1.8f, 0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.1f);
	}

	private IEnumerator UnlockBack()
	{
		// After five seconds, moves UnLockMode2 to x = 10 over two seconds, keeping its y
		// position.
		yield return new WaitForSeconds(5f);
		iTween.MoveTo(UnLockMode2, iTween.Hash("position", new Vector3(10f, UnLockMode2.transform.position.y, 0f), "time", 2, "easetype", iTween.EaseType.linear));
	}

	private void Update()
	{
		if (!stop_score)
		{
			// The score is a frame count, so it depends on frame rate: one second at 60 fps adds
			// 60.
			ScoreCount++;
			score.text = ScoreCount.ToString();
		}
		if (Input.GetKeyDown(KeyCode.UpArrow) && move_up)
		{
			Debug.Log("move up");
			// A stored "sound" value of 0 means sound is on; the same check guards every effect
			// sound in this class.
			if (PlayerPrefs.GetInt("sound") == 0)
			{
				jumpSound.Play();
				Debug.Log("jump sound  " + jumpSound.isPlaying);
			}
			// An impulse adds up_speed to the vertical momentum in a single step, so jump height
			// depends on up_speed and on the body's mass.
			rb.AddForce(Vector3.up * up_speed, ForceMode.Impulse);
			GetComponent<Animator>().SetTrigger("jump_up");
		}
		if (Input.GetKeyDown(KeyCode.Space))
		{
			count++;
			if (count % 2 == 0)
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					ColorTransformSound.Play();
					Debug.Log("color sound  " + ColorTransformSound.isPlaying);
				}
				if (gameObject.name == "motuPlayer")
				{
					myRenderer1[0].material.mainTexture = textures1[1];
				}
				else if (gameObject.name == "patluPlayer")
				{
					myRenderer2[0].material.mainTexture = textures2[1];
				}
			}
			else
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					ColorTransformSound.Play();
					Debug.Log("color sound  " + ColorTransformSound.isPlaying);
				}
				if (gameObject.name == "motuPlayer")
				{
					myRenderer1[0].material.mainTexture = textures1[0];
				}
				else if (gameObject.name == "patluPlayer")
				{
					myRenderer2[0].material.mainTexture = textures2[0];
				}
			}
		}
		// This block runs on every frame while the player is below y = -9. Labels are rewritten
		// each frame, and the sound and respawn trigger use StopColorSound and flg_shop so they
		// fire only once.
		if (transform.position.y < -9f)
		{
			stop_score = true;
			move_up = false;
			RendererDisable();
			script_platform.stop_platform = false;
			totaldist.text = ScoreCount.ToString();
			coins_label.text = noOfCoins.ToString();
			totalCoins_label.text = PlayerPrefs.GetInt("SaveCoins_bw").ToString();
			totalCoins_Respawn.text = PlayerPrefs.GetInt("SaveCoins_bw").ToString();
			if (PlayerPrefs.GetInt("sound") == 0 && StopColorSound)
			{
				gapFallingSound.Play();
				StopColorSound = false;
			}
			colorChange.GetComponent<BoxCollider>().enabled = false;
			jump.GetComponent<BoxCollider>().enabled = false;
			transparent.GetComponent<UISprite>().enabled = true;
			power_click.GetComponent<BoxCollider>().enabled = false;
			pause.GetComponent<BoxCollider>().enabled = false;
			if (!flg_shop)
			{
				anim_respawn.SetTrigger("respawndown");
				isRespawn = true;
				// Value 3 makes the respawn block lift the player and choose the colour from the
				// next platform.
				spawn_no = 3;
				// Kinematic keeps the body from falling further while the respawn panel is shown.
				rb.isKinematic = true;
				flg_shop = true;
			}
			// The saved best is replaced only when beaten. For example, a score of 812 against a
			// stored 700 saves 812 and submits it; a score of 650 leaves 700.
			if (ScoreCount > PlayerPrefs.GetInt("save_highscore3d"))
			{
				highScoreCount = ScoreCount;
				PlayerPrefs.SetInt("save_highscore3d", highScoreCount);
				_GoogleService.SubmitScore(PlayerPrefs.GetInt("save_highscore3d"), "LEADERBOARD_ID");
			}
			bestdist.text = PlayerPrefs.GetInt("save_highscore3d").ToString();
		}
		// Respawning.rendererEnable acts as a one-shot signal. It is cleared at the end of this
		// block, so each signal restores the player once.
		if (Respawning.rendererEnable)
		{
			Debug.Log("spawn no. " + spawn_no);
			if (spawn_no == 1)
			{
				smokeParticle.startColor = Color.black;
				smokeParticle.Play();
				if (gameObject.name == "motuPlayer")
				{
					myRenderer1[0].material.mainTexture = textures1[0];
					myRenderer1[0].enabled = true;
					myRenderer1[1].enabled = true;
				}
				else if (gameObject.name == "patluPlayer")
				{
					myRenderer2[0].material.mainTexture = textures2[0];
					myRenderer2[0].enabled = true;
					myRenderer2[1].enabled = true;
				}
				transparent.GetComponent<UISprite>().enabled = false;
				// Moving count one step keeps the Space toggle in step with the texture just
				// applied.
				count++;
				flg_shop = false;
				spawn_no = 4;
			}
			if (spawn_no == 2)
			{
				smokeParticle.startColor = Color.white;
				smokeParticle.Play();
				if (gameObject.name == "motuPlayer")
				{
					myRenderer1[0].material.mainTexture = textures1[1];
					myRenderer1[0].enabled = true;
					myRenderer1[1].enabled = true;
				}
				else if (gameObject.name == "patluPlayer")
				{
					myRenderer2[0].material.mainTexture = textures2[1];
					myRenderer2[0].enabled = true;
					myRenderer2[1].enabled = true;
				}
				transparent.GetComponent<UISprite>().enabled = false;
				count++;
				flg_shop = false;
				spawn_no = 4;
			}
			// Lifts the player 15 units up and 1 forward and holds it kinematic. The colour is
			// then chosen for the platform after the last one touched: a "white" tag gets texture
			// 0 with black smoke, and a "black" tag or no next platform gets texture 1 with white
			// smoke.
			if (spawn_no == 3)
			{
				RendererEnable();
				transform.position = new Vector3(transform.position.x + 1f, transform.position.y + 15f, transform.position.z);
				rb.isKinematic = true;
				GameObject nextPlatform = Respawn_CheckPlatform();
				colorChange.GetComponent<BoxCollider>().enabled = true;
				jump.GetComponent<BoxCollider>().enabled = true;
				if (nextPlatform != null && nextPlatform.gameObject.tag == "white")
				{
					if (gameObject.name == "motuPlayer")
					{
						myRenderer1[0].material.mainTexture = textures1[0];
					}
					else if (gameObject.name == "patluPlayer")
					{
						myRenderer2[0].material.mainTexture = textures2[0];
					}
					smokeParticle.startColor = Color.black;
					smokeParticle.Play();
				}
				else if (nextPlatform != null && nextPlatform.gameObject.tag == "black")
				{
					if (gameObject.name == "motuPlayer")
					{
						myRenderer1[0].material.mainTexture = textures1[1];
					}
					else if (gameObject.name == "patluPlayer")
					{
						myRenderer2[0].material.mainTexture = textures2[1];
					}
					smokeParticle.startColor = Color.white;
					smokeParticle.Play();
				}
				else if (nextPlatform == null)
				{
					if (gameObject.name == "motuPlayer")
					{
						myRenderer1[0].material.mainTexture = textures1[1];
					}
					else if (gameObject.name == "patluPlayer")
					{
						myRenderer2[0].material.mainTexture = textures2[1];
					}
					smokeParticle.startColor = Color.white;
					smokeParticle.Play();
				}
				transparent.GetComponent<UISprite>().enabled = false;
				count++;
				flg_shop = false;
				spawn_no = 4;
			}
			// Cleared here so the block does not run again until the next signal.
			Respawning.rendererEnable = false;
		}
		if (help1 && jump_bw_3d_help.playerJumped)
		{
			startMoveAll();
			jumpHelp.SetActive(false);
			help1 = false;
		}
		// Second step of the base prompt: after the colour change, the colour button is disabled
		// and the jump prompt shown, and the help1 stage then waits for the jump.
		if (help2 && Color_Change_help.colorchanged)
		{
			ColorChangeHelp.SetActive(false);
			colorChange.GetComponent<BoxCollider>().enabled = false;
			jumpHelp.SetActive(true);
			jump.GetComponent<BoxCollider>().enabled = true;
			help1 = true;
			help2 = false;
		}
		// Just-jump stage set by waitForjumpHelpActive: once the player jumps, the level and input
		// resume.
		if (help3 && jump_bw_3d_help.playerJumped)
		{
			startMoveAll();
			jumpHelp.SetActive(false);
			help3 = false;
		}
		// Colour-then-jump stage: after the jump the level freezes again, and help5 waits for the
		// player to leave platform child 1.
		if (help4 && jump_bw_3d_help.playerJumped)
		{
			Debug.Log("meee.....");
			jumpHelp.SetActive(false);
			StopAll();
			help5 = true;
			help4 = false;
		}
		// Restarts platforms and score, then stayInAir freezes the player mid-jump 0.8 s later for
		// the colour prompt.
		if (help5 && exit1)
		{
			script_platform.stop_platform = true;
			stop_score = false;
			StartCoroutine(stayInAir());
			help5 = false;
		}
		// Final stage: after the colour change the body falls again and platforms, coins and score
		// resume. The input buttons are not re-enabled here.
		if (help6 && Color_Change_help.colorchanged)
		{
			rb.isKinematic = false;
			ColorChangeHelp.SetActive(false);
			script_platform.stop_platform = true;
			CoinsMove.stop_coin = true;
			stop_score = false;
			colorChange.GetComponent<BoxCollider>().enabled = false;
			help6 = false;
		}
	}

	/// <summary>
	/// Looks at the tag of AllPlatforms child ChildNo. If the current texture name matches that
	/// tag, it starts the colour-change prompt; otherwise it starts the plain jump prompt. Texture
	/// names are compared as exact strings, including case, and they differ between the two players
	/// ("Motu_white" versus "Patlu_White").
	/// </summary>
	private void HelpCheckNextPlatform(int ChildNo)
	{
		if (PlayerPrefs.GetInt("PlayerSelected") == 1)
		{
			if (AllPlatforms.transform.GetChild(ChildNo).gameObject.tag == "white" && myRenderer1[0].material.mainTexture.name == "Motu_white")
			{
				StartCoroutine(waitForColorjumpHelpActive());
				Debug.Log("change color..........");
			}
			else if (AllPlatforms.transform.GetChild(ChildNo).gameObject.tag == "black" && myRenderer1[0].material.mainTexture.name == "Motu_black")
			{
				StartCoroutine(waitForColorjumpHelpActive());
				Debug.Log("change color..........");
			}
			else
			{
				StartCoroutine(waitForjumpHelpActive());
				Debug.Log("only jump..........");
			}
		}
		else if (PlayerPrefs.GetInt("PlayerSelected") == 2)
		{
			if (AllPlatforms.transform.GetChild(ChildNo).gameObject.tag == "white" && myRenderer2[0].material.mainTexture.name == "Patlu_White")
			{
				StartCoroutine(waitForColorjumpHelpActive());
				Debug.Log("change color..........");
			}
			else if (AllPlatforms.transform.GetChild(ChildNo).gameObject.tag == "black" && myRenderer2[0].material.mainTexture.name == "Patlu_Black")
			{
				StartCoroutine(waitForColorjumpHelpActive());
				Debug.Log("change color..........");
			}
			else
			{
				StartCoroutine(waitForjumpHelpActive());
				Debug.Log("only jump..........");
			}
		}
	}

	private IEnumerator HelpPopUP_BeforeHelpScene()
	{
		// After one second, freezes everything and drops the popup to y = 0.4. Eight seconds later
		// it restarts platforms and score, but the input buttons stay off until a trigger enables
		// them.
		yield return new WaitForSeconds(1f);
		Debug.Log("base collided...");
		StopAll();
		iTween.MoveTo(HelpPopUp, iTween.Hash("position", new Vector3(HelpPopUp.transform.position.x, 0.4f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeInBounce));
		yield return new WaitForSeconds(8f);
		script_platform.stop_platform = true;
		stop_score = false;
	}

	/// <summary>
	/// Freezes platforms and score and disables the colour, jump and power buttons. startMoveAll
	/// reverses exactly these, and neither one touches the pause button.
	/// </summary>
	private void StopAll()
	{
		script_platform.stop_platform = false;
		stop_score = true;
		colorChange.GetComponent<BoxCollider>().enabled = false;
		jump.GetComponent<BoxCollider>().enabled = false;
		power_click.GetComponent<BoxCollider>().enabled = false;
	}

	private void startMoveAll()
	{
		script_platform.stop_platform = true;
		stop_score = false;
		colorChange.GetComponent<BoxCollider>().enabled = true;
		jump.GetComponent<BoxCollider>().enabled = true;
		power_click.GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Hides the popup by moving it to y = 100. Two seconds later it enables only the colour button
	/// and raises help2.
	/// </summary>
	private IEnumerator waitForColorjumpHelpActive_base()
	{
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(HelpPopUp, iTween.Hash("position", new Vector3(HelpPopUp.transform.position.x, 100f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(2f);
		colorChange.GetComponent<BoxCollider>().enabled = true;
		help2 = true;
	}

	private IEnumerator waitForjumpHelpActive_base()
	{
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(HelpPopUp, iTween.Hash("position", new Vector3(HelpPopUp.transform.position.x, 100f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(2f);
		jump.GetComponent<BoxCollider>().enabled = true;
		help1 = true;
	}

	private IEnumerator waitForColorjumpHelpActive()
	{
		yield return new WaitForSeconds(0.2f);
		// playerJumped is cleared before the prompt appears so that a jump made earlier cannot
		// satisfy the new stage at once.
		jump_bw_3d_help.playerJumped = false;
		jumpHelp.SetActive(true);
		jump.GetComponent<BoxCollider>().enabled = true;
		help4 = true;
	}

	private IEnumerator waitForjumpHelpActive()
	{
		yield return new WaitForSeconds(0.2f);
		jump_bw_3d_help.playerJumped = false;
		jumpHelp.SetActive(true);
		jump.GetComponent<BoxCollider>().enabled = true;
		help3 = true;
	}

	/// <summary>
	/// After 0.8 s the body is frozen mid-air, the colour prompt is shown, and platforms and score
	/// stop, so the player must switch colour before help6 releases it.
	/// </summary>
	private IEnumerator stayInAir()
	{
		yield return new WaitForSeconds(0.8f);
		rb.isKinematic = true;
		ColorChangeHelp.SetActive(true);
		colorChange.GetComponent<BoxCollider>().enabled = true;
		script_platform.stop_platform = false;
		stop_score = true;
		help6 = true;
	}

	/// <summary>
	/// Ends the tutorial: the pause button is disabled, the start label appears, and the start
	/// button appears half a second later.
	/// </summary>
	private IEnumerator helpOverStartGame()
	{
		yield return new WaitForSeconds(0.1f);
		pause.GetComponent<BoxCollider>().enabled = false;
		start_label.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		start_btn.SetActive(true);
	}

	private void OnCollisionEnter(Collision col)
	{
		rb.WakeUp();
		// The smoke colour follows the tag of whatever was just hit.
		if (col.gameObject.tag == "black")
		{
			smokeParticle.startColor = Color.black;
		}
		else if (col.gameObject.tag == "white")
		{
			smokeParticle.startColor = Color.white;
		}
		if (col.gameObject.tag == "endpoint")
		{
			rb.isKinematic = true;
			RendererDisable();
			spawn_no = 3;
		}
		// The first contact with the base object disables the input buttons and starts the delayed
		// popup.
		if (col.gameObject.tag == "base" && !isCallOnce)
		{
			colorChange.GetComponent<BoxCollider>().enabled = false;
			jump.GetComponent<BoxCollider>().enabled = false;
			StartCoroutine(HelpPopUP_BeforeHelpScene());
			isCallOnce = true;
		}
		// Landing on platform child 1 clears the jump and colour flags and disables both buttons,
		// so the next prompt needs new input.
		if (col.gameObject == AllPlatforms.transform.GetChild(1).gameObject)
		{
			jump_bw_3d_help.playerJumped = false;
			Color_Change_help.colorchanged = false;
			colorChange.GetComponent<BoxCollider>().enabled = false;
			jump.GetComponent<BoxCollider>().enabled = false;
		}
		else if (AllPlatforms.transform.childCount > 2)
		{
			if (col.gameObject == AllPlatforms.transform.GetChild(2).gameObject)
			{
				jump_bw_3d_help.playerJumped = false;
				Color_Change_help.colorchanged = false;
				colorChange.GetComponent<BoxCollider>().enabled = false;
				jump.GetComponent<BoxCollider>().enabled = false;
			}
		}
		else if (AllPlatforms.transform.childCount > 3)
		{
			if (col.gameObject == AllPlatforms.transform.GetChild(3).gameObject)
			{
				jump_bw_3d_help.playerJumped = false;
				Color_Change_help.colorchanged = false;
				colorChange.GetComponent<BoxCollider>().enabled = false;
				jump.GetComponent<BoxCollider>().enabled = false;
			}
		}
		else if (AllPlatforms.transform.childCount > 4 && col.gameObject == AllPlatforms.transform.GetChild(4).gameObject)
		{
			jump_bw_3d_help.playerJumped = true;
			Color_Change_help.colorchanged = true;
			colorChange.GetComponent<BoxCollider>().enabled = false;
			jump.GetComponent<BoxCollider>().enabled = false;
		}
	}

	/// <summary>
	/// Runs on every physics step while contact lasts, so move_up is re-asserted and
	/// LastCollidedObj stays current.
	/// </summary>
	private void OnCollisionStay(Collision col)
	{
		rb.WakeUp();
		move_up = true;
		// Reaching the endpoint hides the player and queues the lift-and-recolour respawn
		// (spawn_no 3).
		if (col.gameObject.tag == "endpoint")
		{
			rb.isKinematic = true;
			RendererDisable();
			spawn_no = 3;
		}
		LastCollidedObj = col.gameObject;
		power_on = false;
		if (!power_on)
		{
			return;
		}
		if (myRenderer1[0].material.mainTexture.name == "Motu_white" || myRenderer2[0].material.mainTexture.name == "Patlu_White")
		{
			if (col.gameObject.tag == "white")
			{
				move_up = false;
				stop_score = true;
				script_platform.stop_platform = false;
				totaldist.text = ScoreCount.ToString();
				coins_label.text = noOfCoins.ToString();
				totalCoins_label.text = PlayerPrefs.GetInt("SaveCoins_bw").ToString();
				totalCoins_Respawn.text = PlayerPrefs.GetInt("SaveCoins_bw").ToString();
				transparent.GetComponent<UISprite>().enabled = true;
				power_click.GetComponent<BoxCollider>().enabled = false;
				pause.GetComponent<BoxCollider>().enabled = false;
				if (!flg_shop)
				{
					anim_respawn.SetTrigger("respawndown");
					isRespawn = true;
					WrongColorSound.Play();
					WrongBlastParticle.startColor = Color.white;
					WrongBlastParticle.Play();
					spawn_no = 1;
					flg_shop = true;
				}
				if (ScoreCount > PlayerPrefs.GetInt("save_highscore3d"))
				{
					highScoreCount = ScoreCount;
					PlayerPrefs.SetInt("save_highscore3d", highScoreCount);
					_GoogleService.SubmitScore(PlayerPrefs.GetInt("save_highscore3d"), "LEADERBOARD_ID");
				}
				bestdist.text = " " + PlayerPrefs.GetInt("save_highscore3d");
				RendererDisable();
			}
		}
		else if ((myRenderer1[0].material.mainTexture.name == "Motu_black" || myRenderer2[0].material.mainTexture.name == "Patlu_Black") && col.gameObject.tag == "black")
		{
			WrongBlastParticle.startColor = Color.black;
			WrongBlastParticle.Play();
			move_up = false;
			stop_score = true;
			script_platform.stop_platform = false;
			totaldist.text = ScoreCount.ToString();
			coins_label.text = noOfCoins.ToString();
			totalCoins_label.text = PlayerPrefs.GetInt("SaveCoins_bw").ToString();
			totalCoins_Respawn.text = PlayerPrefs.GetInt("SaveCoins_bw").ToString();
			transparent.GetComponent<UISprite>().enabled = true;
			power_click.GetComponent<BoxCollider>().enabled = false;
			pause.GetComponent<BoxCollider>().enabled = false;
			if (!flg_shop)
			{
				Debug.Log("BLACKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKK");
				anim_respawn.SetTrigger("respawndown");
				isRespawn = true;
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					WrongColorSound.Play();
					Debug.Log("color sound  " + WrongColorSound.isPlaying);
				}
				spawn_no = 2;
				flg_shop = true;
			}
			if (ScoreCount > PlayerPrefs.GetInt("save_highscore3d"))
			{
				highScoreCount = ScoreCount;
				PlayerPrefs.SetInt("save_highscore3d", highScoreCount);
				_GoogleService.SubmitScore(PlayerPrefs.GetInt("save_highscore3d"), "LEADERBOARD_ID");
			}
			bestdist.text = PlayerPrefs.GetInt("save_highscore3d").ToString();
			RendererDisable();
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.tag == "coin")
		{
			Instantiate(coinParticle_gm, col.gameObject.transform.position, Quaternion.identity);
			// Each coin adds one to the run count and one to the saved total. A stored
			// SaveCoins_bw of 40 becomes 41, so the total persists across runs.
			noOfCoins++;
			coinLabel.text = noOfCoins.ToString();
			PlayerPrefs.SetInt("SaveCoins_bw", PlayerPrefs.GetInt("SaveCoins_bw") + 1);
			if (PlayerPrefs.GetInt("sound") == 0)
			{
				coinSound.Play();
			}
			// The coin is destroyed after its position has been used for the particle effect.
			Destroy(col.gameObject);
		}
		if (col.tag == "samosa")
		{
			Instantiate(coinParticle_gm, col.gameObject.transform.position, Quaternion.identity);
			noOfSamosa++;
			samosaLabel.text = noOfSamosa.ToString();
			PlayerPrefs.SetInt("SaveSamosa_bw", PlayerPrefs.GetInt("SaveSamosa_bw") + 1);
			Destroy(col.gameObject);
			if (PlayerPrefs.GetInt("sound") == 0)
			{
				coinSound.Play();
			}
		}
		// Trigger contact with an endpoint only freezes the body and queues respawn 3; unlike the
		// collision handlers, it does not hide the renderers.
		if (col.gameObject.tag == "endpoint")
		{
			rb.isKinematic = true;
			spawn_no = 3;
		}
		// Entering the volume above the base freezes play. The first prompt is chosen from
		// platform child 1: colour-change if its tag matches the current texture, jump otherwise.
		if (col.tag == "baseupcollider")
		{
			StopAll();
			if (PlayerPrefs.GetInt("PlayerSelected") == 1)
			{
				if (AllPlatforms.transform.GetChild(1).gameObject.tag == "white" && myRenderer1[0].material.mainTexture.name == "Motu_white")
				{
					ColorChangeHelp.SetActive(true);
					StartCoroutine(waitForColorjumpHelpActive_base());
				}
				else if (AllPlatforms.transform.GetChild(1).gameObject.tag == "black" && myRenderer1[0].material.mainTexture.name == "Motu_black")
				{
					ColorChangeHelp.SetActive(true);
					StartCoroutine(waitForColorjumpHelpActive_base());
				}
				else
				{
					jumpHelp.SetActive(true);
					StartCoroutine(waitForjumpHelpActive_base());
				}
			}
			else if (PlayerPrefs.GetInt("PlayerSelected") == 2)
			{
				if (AllPlatforms.transform.GetChild(1).gameObject.tag == "white" && myRenderer2[0].material.mainTexture.name == "Patlu_White")
				{
					ColorChangeHelp.SetActive(true);
					StartCoroutine(waitForColorjumpHelpActive_base());
				}
				else if (AllPlatforms.transform.GetChild(1).gameObject.tag == "black" && myRenderer2[0].material.mainTexture.name == "Patlu_Black")
				{
					ColorChangeHelp.SetActive(true);
					StartCoroutine(waitForColorjumpHelpActive_base());
				}
				else
				{
					jumpHelp.SetActive(true);
					StartCoroutine(waitForjumpHelpActive_base());
				}
			}
		}
		// The upcollider's parent identifies which platform the player is over. Children 1–3 each
		// check the next child through HelpCheckNextPlatform, and child 4 ends the tutorial.
		if (col.tag == "upcollider" && col.transform.parent.gameObject == AllPlatforms.transform.GetChild(1).gameObject)
		{
			StopAll();
			HelpCheckNextPlatform(2);
		}
		else if (col.tag == "upcollider" && col.transform.parent.gameObject == AllPlatforms.transform.GetChild(2).gameObject)
		{
			StopAll();
			HelpCheckNextPlatform(3);
		}
		else if (col.tag == "upcollider" && col.transform.parent.gameObject == AllPlatforms.transform.GetChild(3).gameObject)
		{
			StopAll();
			HelpCheckNextPlatform(4);
		}
		else if (col.tag == "upcollider" && col.transform.parent.gameObject == AllPlatforms.transform.GetChild(4).gameObject)
		{
			StopAll();
			StartCoroutine(helpOverStartGame());
		}
	}

	private void OnCollisionExit(Collision col)
	{
		// Any exit clears move_up, so a jump in the air is ignored until the next contact.
		move_up = false;
		if (col.gameObject == AllPlatforms.transform.GetChild(0).gameObject)
		{
			colorChange.GetComponent<BoxCollider>().enabled = false;
			jump.GetComponent<BoxCollider>().enabled = false;
		}
		// Leaving platform child 1 sets exit1, which releases the help5 stage in Update.
		if (col.gameObject == AllPlatforms.transform.GetChild(1).gameObject)
		{
			exit1 = true;
			colorChange.GetComponent<BoxCollider>().enabled = false;
			jump.GetComponent<BoxCollider>().enabled = false;
		}
		else if (AllPlatforms.transform.childCount > 2)
		{
			if (col.gameObject == AllPlatforms.transform.GetChild(2).gameObject)
			{
				exit2 = true;
				colorChange.GetComponent<BoxCollider>().enabled = false;
				jump.GetComponent<BoxCollider>().enabled = false;
			}
		}
		else if (AllPlatforms.transform.childCount > 3)
		{
			if (col.gameObject == AllPlatforms.transform.GetChild(3).gameObject)
			{
				exit3 = true;
				colorChange.GetComponent<BoxCollider>().enabled = false;
				jump.GetComponent<BoxCollider>().enabled = false;
			}
		}
		else if (AllPlatforms.transform.childCount > 4 && col.gameObject == AllPlatforms.transform.GetChild(4).gameObject)
		{
			exit4 = true;
			colorChange.GetComponent<BoxCollider>().enabled = false;
			jump.GetComponent<BoxCollider>().enabled = false;
		}
	}

	/// <summary>
	/// Hides both renderers of whichever player this object is and stops the smoke and blast
	/// particles. For any other object name, only the particles stop.
	/// </summary>
	private void RendererDisable()
	{
		if (gameObject.name == "motuPlayer")
		{
			myRenderer1[0].enabled = false;
			myRenderer1[1].enabled = false;
		}
		else if (gameObject.name == "patluPlayer")
		{
			myRenderer2[0].enabled = false;
			myRenderer2[1].enabled = false;
		}
		smokeParticle.Stop();
		WrongBlastParticle.Stop();
	}

	private void RendererEnable()
	{
		if (gameObject.name == "motuPlayer")
		{
			myRenderer1[0].enabled = true;
			myRenderer1[1].enabled = true;
		}
		else if (gameObject.name == "patluPlayer")
		{
			myRenderer2[0].enabled = true;
			myRenderer2[1].enabled = true;
		}
	}

	/// <summary>
	/// Scans AllPlatforms for LastCollidedObj and returns the next child. With five children and
	/// LastCollidedObj at index 2, it returns index 3. At index 4 there is no next child, and if no
	/// child matches, the loop ends; both cases return null.
	/// </summary>
	private GameObject Respawn_CheckPlatform()
	{
		for (int i = 0; i < AllPlatforms.transform.childCount; i++)
		{
			Debug.Log("last collided obj...." + LastCollidedObj.name);
			if (LastCollidedObj == AllPlatforms.transform.GetChild(i).gameObject && i + 1 < AllPlatforms.transform.childCount)
			{
				return AllPlatforms.transform.GetChild(i + 1).gameObject;
			}
		}
		return null;
	}
}

/*
 * Drives the player character: each Space press flips global gravity between up and down and fires
 * an animator trigger, while collision and trigger callbacks decide whether the run fails or
 * finishes. A fail comes from a black platform, a wrong-coloured platform, or the boundary
 * trigger. It raises the fail animation, enables the transparent overlay and disables the pause
 * collider. A fail also clears the shared stop_platform flags on platform_script and Platform1, 5,
 * 6 and 9. Reaching the endpoint hides the character and, unless a fail was recorded, plays the
 * win animation and raises open_level in PlayerPrefs. Sound plays only while the "sound" pref is
 * 0, and Ball_jump.stop_jump is set on contact and cleared on exit or at the end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Ball_move : MonoBehaviour
{
	public GameObject transparent, pause;
	/// <summary>
	/// Renderers for the "motuFlip" object; element 0's texture name feeds CheckForMotu, and
	/// elements 0 and 1 are hidden on the endpoint, so the array needs at least two entries.
	/// </summary>
	public Renderer[] myRenderer1;
	/// <summary>
	/// Same role as myRenderer1, but for "patluFlip" and CheckForPatlu.
	/// </summary>
	public Renderer[] myRenderer2;


	Rigidbody rb;

	/// <summary>
	/// Chooses which of the two gravity vectors Update writes into Physics.gravity every frame.
	/// </summary>
	bool player_down;
	/// <summary>
	/// Lets the falling sound play at most once per life of this object.
	/// </summary>
	bool StopColorSound;


	/// <summary>
	/// count's parity gives the jump direction; counter counts OnCollisionStay frames; noOfCoins
	/// rises by one per coin trigger.
	/// </summary>
	int count, value_of_color, counter, noOfCoins;
	public float up_speed;

	/// <summary>
	/// anim drives the "win" object, anim1 drives "levelfailed", and Player_anim is on this object.
	/// </summary>
	Animator anim, anim1, Player_anim;

	Vector3 up_gravity;
	Vector3 down_gravity;
	MeshRenderer mr;

	//Particle
	public ParticleSystem smokeParticle, WrongBlastParticle;
	//SOund
	public AudioSource jumpSound, WrongColorSound, gapFallingSound;
	/// <summary>
	/// Set only on the endpoint when no fail was recorded; it then suppresses the falling sound and
	/// the fail animation.
	/// </summary>
	bool islevelcomplt;
	/// <summary>
	/// Static, so it is shared with every other script and instance; Start resets it to false.
	/// </summary>
	public static bool isfailed;

	// Use this for initialization
	void Start ()
	{
		// Start holds this flag true; every ending path below sets it back to false.
		platform_script.stop_platform = true;
		rb = GetComponent<Rigidbody>();
		Player_anim = GetComponent<Animator>();
		mr = GetComponent<MeshRenderer>();

		player_down = true;
		StopColorSound = true;
		islevelcomplt = false;
		isfailed = false;

		count = 1;
		counter = 1;
		// Plus or minus 60 on y; Physics.gravity is global, so this pulls every rigidbody in the
		// scene.
		up_gravity = new Vector3(0, 2 * 30, 0);
		down_gravity = new Vector3(0, -2 * 30, 0);
		
		//making renderer of button script by default false
		transparent.GetComponent<UISprite>().enabled = false;


		// Both lookups throw a NullReferenceException at start if the tagged or named object is
		// absent.
		anim = GameObject.FindGameObjectWithTag("win").GetComponent<Animator>();
		anim1 = GameObject.Find("levelfailed").GetComponent<Animator> ();



		rb.WakeUp();
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Space)) {
			count++;
			// count starts at 1, so the first press makes it 2 (even, go up), and the second makes
			// it 3 (odd, go down).
			if (count % 2 == 0) {
				print ("up arrow");
				if (PlayerPrefs.GetInt ("sound") == 0) {
					jumpSound.Play ();
				}
				Player_anim.SetTrigger ("moveup");
				player_down = false;
			} else {
				if (PlayerPrefs.GetInt ("sound") == 0) {
					jumpSound.Play ();
					print ("jump sound  " + jumpSound.isPlaying);
				}

				Player_anim.SetTrigger ("movedown");
				player_down = true;
			}

		}

		// Gravity is rewritten every frame, so any other change to Physics.gravity is overwritten
		// on the next Update.
		if (!player_down) {
			Physics.gravity = up_gravity;
		}

		if (player_down) {
			Physics.gravity = down_gravity;
		}

		// Above 10 or below -20 on y counts as falling out of play; the sound is skipped once the
		// level is complete.
		if ((transform.position.y > 10) || (transform.position.y < -20)) {
			if (PlayerPrefs.GetInt ("sound") == 0) {
				if (StopColorSound && !islevelcomplt) {
					gapFallingSound.Play ();
					StopColorSound = false;
				}
			}
		}
	}

	void OnCollisionEnter(Collision col)
	{

		rb.WakeUp ();

		//Setting Jump Stop To true
		Ball_jump.stop_jump = true;

		//if collision will be happended with black platform
		if (col.gameObject.tag == "black") {
			// Black fails at once, whatever the chosen colour; the half-second delay before
			// destruction lets the burst and sound start.
			WrongBlastParticle.startColor = Color.black;
			WrongBlastParticle.Play ();
			Destroy(gameObject,0.5f);
			if (PlayerPrefs.GetInt ("sound") == 0) {
				WrongColorSound.Play ();
			}
			platform_script.stop_platform = false;
			Platform1.stop_platform = false;
			Platform9.stop_platform = false;
			Platform5.stop_platform = false;
			Platform6.stop_platform = false;
			transparent.GetComponent<UISprite>().enabled = true;
			pause.GetComponent<BoxCollider>().enabled = false;
			anim1.SetTrigger ("down");
			isfailed = true;
			Ball_jump.stop_jump = false;
		}
			
		//if collision will be happended with green platform
		if (col.gameObject.tag == "endpoint") {
			platform_script.stop_platform = false;
			Platform1.stop_platform = false;
			Platform9.stop_platform = false;
			Platform5.stop_platform = false;
			Platform6.stop_platform = false;
			RendererDisable ();
			smokeParticle.Stop ();
			transparent.GetComponent<UISprite>().enabled = true;
			pause.GetComponent<BoxCollider>().enabled = false;
			// The win animation, the completion flag and the level unlock are skipped if a fail was
			// already recorded.
			if (!isfailed) {
				anim.SetTrigger ("windown");
				islevelcomplt = true;
			}
			if (PlayerPrefs.GetInt ("sound") == 0) {
				WrongColorSound.Stop();
			}
			Ball_jump.stop_jump = false;

			print ("open level...."+PlayerPrefs.GetInt ("open_level"));
			print ("current level...."+PlayerPrefs.GetInt ("current level"));
			// Example: current level 3 with open_level 3 gives 4 > 3, so open_level becomes 4;
			// replaying an earlier level never lowers it.
			if (PlayerPrefs.GetInt ("current level") + 1 > PlayerPrefs.GetInt ("open_level") && !isfailed) {
				PlayerPrefs.SetInt ("open_level", PlayerPrefs.GetInt ("current level")+1);
			}
		}
		//if collision will be happended with red platform
		if (col.gameObject.tag == "red") {
			// The smoke colour follows the last red, yellow or green platform touched; other tags
			// leave it unchanged.
			smokeParticle.startColor = Color.red;
		}
		//if collision will be happended with yellow platform
		else if (col.gameObject.tag == "yellow") {
			smokeParticle.startColor = Color.yellow;
		}
		//if collision will be happended with green platform
		else if (col.gameObject.tag == "green") {
			smokeParticle.startColor = Color.green;
		}

	}

	//When touch is on these platforms
	void OnCollisionStay(Collision col)
	{
		rb.WakeUp ();
		// Re-read on every stay frame, so a colour change stored in PlayerPrefs takes effect on
		// the next contact frame.
		value_of_color = PlayerPrefs.GetInt ("color_value");
		// counter is never reset, so only the first 10 stay frames of the whole life are ignored,
		// giving a brief grace before colour checks begin. After that every stay frame is checked
		// until a fail is recorded, so the fail effects play once.
		counter++;
		// PlayerSelected 1 runs the Motu check and 2 runs the Patlu check; any other value skips
		// colour checks.
		if (counter > 10 && !isfailed) {
			if (PlayerPrefs.GetInt ("PlayerSelected") == 1) {
				string tag=col.gameObject.tag;
				CheckForMotu (tag);
			}
			else if(PlayerPrefs.GetInt ("PlayerSelected") == 2){
				string tag=col.gameObject.tag;
				CheckForPatlu (tag);
			}
		}
	}


	/// <summary>
	/// Leaving any collider clears the jump block that OnCollisionEnter set.
	/// </summary>
	void OnCollisionExit()
	{
		Ball_jump.stop_jump = false;
	}


	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "coin") {
			noOfCoins++;
			Destroy(col.gameObject);
		}
		// Runs for every trigger, coins included, so touching a coin also blocks jumping until the
		// next collision exit.
		Ball_jump.stop_jump = true;
		// The boundary fails the run without destroying the object; isfailed is set even after
		// completion, though the fail animation is skipped then.
		if (col.gameObject.tag == "boundary") {
			platform_script.stop_platform = false;
			transparent.GetComponent<UISprite>().enabled = true;
			pause.GetComponent<BoxCollider>().enabled = false;
			if (!islevelcomplt) {
				anim1.SetTrigger ("down");
			}
			isfailed = true;
			player_down = true;
			Platform5.flg = true;
			Platform1.stop_platform = false;
			Platform9.stop_platform = false;
			Platform5.stop_platform = false;
			Platform6.stop_platform = false;
				
			Ball_jump.stop_jump = false;
		}
	}
		

	void onFlip(){
		// Turns the parent 180 degrees about x; onFlipDown returns it to zero rotation, and both
		// need a parent transform.
		transform.parent.rotation = Quaternion.Euler(new Vector3(180,0,0));
	}
	void onFlipDown(){
		transform.parent.rotation = Quaternion.Euler(new Vector3(0,0,0));
	}

	IEnumerator WaitForAd (float waitTime){
		yield return new WaitForSeconds(waitTime);
	}
	//To disable renderer when touch is on green end platform
	void RendererDisable(){
		// The choice depends on the object's name; any other name hides nothing.
		if (this.gameObject.name == "motuFlip") {
			myRenderer1 [0].enabled = false;
			myRenderer1 [1].enabled = false;
		} 
		else if (this.gameObject.name == "patluFlip") {
			myRenderer2 [0].enabled = false; 
			myRenderer2 [1].enabled = false; 
		}
	}

	/// <summary>
	/// The branches are tried in the order yellow (1), red (2), green (3), and the first match
	/// wins. Each branch checks the PlayerPrefs value, the texture name, or
	/// button3d.color_value, so any one of them that matches selects that colour.
	/// </summary>
	void CheckForMotu(string platformTag){
		if (value_of_color == 1 || myRenderer1 [0].material.mainTexture.name == "Motu_yellow" || button3d.color_value == 1) {
			// A platform matching the character's colour, or any other tag, does nothing here; for
			// example, a yellow character on "yellow" or "black" passes, since black is handled on
			// enter.
			if (platformTag == "red" || platformTag == "green") {
				
				if (PlayerPrefs.GetInt ("sound") == 0) {
					WrongColorSound.Play ();
				}
				if (platformTag == "red") {
						WrongBlastParticle.startColor = Color.red;
						WrongBlastParticle.Play ();
				} else if (platformTag == "green") {
						WrongBlastParticle.startColor = Color.green;
						WrongBlastParticle.Play ();
				}
				// The one-second delay lets the burst and sound start, and contact frames keep
				// arriving until then.
				Destroy (this.gameObject, 1);
				platform_script.stop_platform = false;
				Platform1.stop_platform = false;
				Platform9.stop_platform = false;
				Platform5.stop_platform = false;
				Platform6.stop_platform = false;
				transparent.GetComponent<UISprite>().enabled = true;
				pause.GetComponent<BoxCollider>().enabled = false;
				// When the level is already complete, isfailed stays false, so every remaining
				// contact frame repeats this wrong-colour branch until the object is destroyed.
				if (!islevelcomplt) {
						anim1.SetTrigger ("down");
						Ball_jump.stop_jump = false;
						isfailed = true;
				}

			}
		} else if (value_of_color == 2 || myRenderer1 [0].material.mainTexture.name == "Motu_red" || button3d.color_value == 2) {
			if (platformTag == "yellow" || platformTag == "green") {
				
				if (PlayerPrefs.GetInt ("sound") == 0) {
					WrongColorSound.Play ();
				}
					if (platformTag == "yellow") {
						WrongBlastParticle.startColor = Color.yellow;
						WrongBlastParticle.Play ();
					} else if (platformTag == "green") {
						WrongBlastParticle.startColor = Color.green;
						WrongBlastParticle.Play ();
					}
				Destroy (this.gameObject, 1);
				platform_script.stop_platform = false;
				Platform1.stop_platform = false;
				Platform9.stop_platform = false;
				Platform5.stop_platform = false;
				Platform6.stop_platform = false;
				print ("blue");
				transparent.GetComponent<UISprite>().enabled = true;
				pause.GetComponent<BoxCollider>().enabled = false;
				if (!islevelcomplt) {
						anim1.SetTrigger ("down");
						Ball_jump.stop_jump = false;
						isfailed = true;
				}

			}
		} else if (value_of_color == 3 || myRenderer1 [0].material.mainTexture.name == "Motu_green" || button3d.color_value == 3) {
			if (platformTag == "red" || platformTag == "yellow") {
			
				if (PlayerPrefs.GetInt ("sound") == 0) {
					WrongColorSound.Play ();
				}
					if (platformTag == "yellow") {
						WrongBlastParticle.startColor = Color.yellow;
						WrongBlastParticle.Play ();
					} else if (platformTag == "red") {
						WrongBlastParticle.startColor = Color.red;
						WrongBlastParticle.Play ();
					}
				Destroy (this.gameObject, 1);

				platform_script.stop_platform = false;
				Platform1.stop_platform = false;
				Platform9.stop_platform = false;
				Platform5.stop_platform = false;
				Platform6.stop_platform = false;
				transparent.GetComponent<UISprite>().enabled = true;
				pause.GetComponent<BoxCollider>().enabled = false;
				if (!islevelcomplt) {
						anim1.SetTrigger ("down");
						Ball_jump.stop_jump = false;
						isfailed = true;
				}
			}
		}
	}

	void CheckForPatlu(string platformTag){
		// Mirrors CheckForMotu using myRenderer2; string comparison is case-sensitive, and these
		// names mix cases ("Patlu_Yellow", "Patlu_red", "Patlu_Green").
		if (value_of_color == 1 || myRenderer2 [0].material.mainTexture.name == "Patlu_Yellow" || button3d.color_value == 1) {
			if (platformTag == "red" || platformTag == "green") {
				
				if (PlayerPrefs.GetInt ("sound") == 0) {
					WrongColorSound.Play ();
				}
				if (platformTag == "red") {
					WrongBlastParticle.startColor = Color.red;
					WrongBlastParticle.Play ();
				} else if (platformTag == "green") {
					WrongBlastParticle.startColor = Color.green;
					WrongBlastParticle.Play ();
				}
				Destroy (this.gameObject, 1);
				platform_script.stop_platform = false;
				Platform1.stop_platform = false;
				Platform9.stop_platform = false;
				Platform5.stop_platform = false;
				Platform6.stop_platform = false;
				transparent.GetComponent<UISprite>().enabled = true;
				pause.GetComponent<BoxCollider>().enabled = false;
				if (!islevelcomplt) {
					anim1.SetTrigger ("down");
					Ball_jump.stop_jump = false;
					isfailed = true;
				}

			}
		} else if (value_of_color == 2 || myRenderer2 [0].material.mainTexture.name == "Patlu_red" || button3d.color_value == 2) {
			// A red character fails on yellow or green, and the burst takes the colour of the
			// platform touched.
			if (platformTag == "yellow" || platformTag == "green") {
				
				if (PlayerPrefs.GetInt ("sound") == 0) {
					WrongColorSound.Play ();
				}
				if (platformTag == "yellow") {
					WrongBlastParticle.startColor = Color.yellow;
					WrongBlastParticle.Play ();
				} else if (platformTag == "green") {
					WrongBlastParticle.startColor = Color.green;
					WrongBlastParticle.Play ();
				}
				Destroy (this.gameObject, 1);
				platform_script.stop_platform = false;
				Platform1.stop_platform = false;
				Platform9.stop_platform = false;
				Platform5.stop_platform = false;
				Platform6.stop_platform = false;
				print ("blue");
				transparent.GetComponent<UISprite>().enabled = true;
				pause.GetComponent<BoxCollider>().enabled = false;
				if (!islevelcomplt) {
					anim1.SetTrigger ("down");
					Ball_jump.stop_jump = false;
					isfailed = true;
				}

			}
		} else if (value_of_color == 3 || myRenderer2 [0].material.mainTexture.name == "Patlu_Green" || button3d.color_value == 3) {
			// A green character fails on red or yellow; a green platform passes.
			if (platformTag == "red" || platformTag == "yellow") {
				
				if (PlayerPrefs.GetInt ("sound") == 0) {
					WrongColorSound.Play ();
				}
				if (platformTag == "yellow") {
					WrongBlastParticle.startColor = Color.yellow;
					WrongBlastParticle.Play ();
				} else if (platformTag == "red") {
					WrongBlastParticle.startColor = Color.red;
					WrongBlastParticle.Play ();
				}
				Destroy (this.gameObject, 1);

				platform_script.stop_platform = false;
				Platform1.stop_platform = false;
				Platform9.stop_platform = false;
				Platform5.stop_platform = false;
				Platform6.stop_platform = false;
				transparent.GetComponent<UISprite>().enabled = true;
				pause.GetComponent<BoxCollider>().enabled = false;
				// As in the other branches, the fail animation and isfailed are applied only while
				// the level is not complete.
				if (!islevelcomplt) {
					anim1.SetTrigger ("down");
					Ball_jump.stop_jump = false;
					isfailed = true;
				}
			}
		}
	}
}

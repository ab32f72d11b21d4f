/*
 * Runs a player character in a level where gravity flips. Pressing Space toggles Physics.gravity
 * between up and down, and collisions decide whether the level is won or failed from the
 * platform's tag and the character's current colour. Update writes the global gravity from
 * player_down on every frame. The collision callbacks set the static isFailed and islevelcmplt
 * flags, along with Reverse_Platform.stop_platform and Ball_jump.stop_jump, which other scripts
 * share. OnCollisionStay sends the colour check to CheckForMotu or CheckForPatlu based on the
 * saved "PlayerSelected" value. Every end path shows the transparent sprite, turns off the pause
 * collider and fires either the win or the failed animator.
 */
using UnityEngine;
using System.Collections;

public class Ball_Reverse_move : MonoBehaviour
{

	/// <summary>
	/// Its UISprite is enabled on every win or fail path, so it stays hidden until the level ends.
	/// </summary>
	public GameObject transparent;
	/// <summary>
	/// Its BoxCollider is turned off when the level ends, so the pause object stops receiving
	/// clicks.
	/// </summary>
	public GameObject pause;
	/// <summary>
	/// Used when the selected player is 1. RendererDisable hides entries 0 and 1, and CheckForMotu
	/// reads the texture name of entry 0, so at least two entries must be assigned.
	/// </summary>
	public Renderer[] myRenderer1;
	/// <summary>
	/// Used when the selected player is 2, in the same way as myRenderer1, through CheckForPatlu
	/// and RendererDisable.
	/// </summary>
	public Renderer[] myRenderer2;
	Rigidbody rb;
	/// <summary>
	/// When true, Update applies down_gravity on every frame; when false, it applies up_gravity.
	/// </summary>
	bool player_down;
	/// <summary>
	/// A one-shot latch that lets the gap-falling sound play only once per level.
	/// </summary>
	bool StopColorSound;
	/// <summary>
	/// The parity of count picks the direction of the next Space press. It starts at 1, so the
	/// first press makes it 2 (even, so up).
	/// </summary>
	int count;
	int value_of_color;
	/// <summary>
	/// Counts OnCollisionStay calls and is compared against 20 to give the start grace period.
	/// </summary>
	int counter;
	public float up_speed;
	Animator anim;
	Animator anim1;
	Animator Player_anim;
	Vector3 up_gravity;
	Vector3 down_gravity;
	Vector3 movement;
	MeshRenderer mr;
	public ParticleSystem smokeParticle;
	public ParticleSystem WrongBlastParticle;
	
	public AudioSource jumpSound;
	public AudioSource WrongColorSound;
	public AudioSource gapFallingSound;

	
	/// <summary>
	/// Start resets both static flags, so each level load begins with neither win nor fail
	/// recorded.
	/// </summary>
	public  static bool islevelcmplt;
	public static bool isFailed;

	/// <summary>
	/// The -100 gravity set here lasts only until the first Update, which overwrites it with ±60 on
	/// every frame.
	/// </summary>
	void Start () {
		Player_anim = GetComponent<Animator> ();


		// Set to true at the start; every win and fail path below sets it back to false.
		Reverse_Platform.stop_platform = true;

		
		rb = GetComponent<Rigidbody> ();
		mr = GetComponent<MeshRenderer> ();
		player_down = true;
		StopColorSound=true;
		count = 1;
		counter = 1;
		isFailed = false;
		islevelcmplt = false;
		up_gravity = new Vector3 (0,60,0);
		down_gravity = new Vector3 (0,-60,0);
		movement = Vector3.back;
		// GameObject.Find returns null when no object has that exact name, and GetComponent on
		// that null throws, so the scene needs objects named "level_win" and "levelfailed".
		anim = GameObject.Find ("level_win").GetComponent<Animator> ();
		anim1 = GameObject.Find ("levelfailed").GetComponent<Animator> ();
		Physics.gravity = new Vector3 (0, -100, 0);
		// Starting at 1 means the first colour branch in CheckForMotu and CheckForPatlu matches
		// until other code changes button3d.color_value.
		button3d.color_value = 1;
		rb.WakeUp ();

	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Space))
		{
			count++;
			
			// For example, count goes 1→2 (even) for an upward flip, then 2→3 (odd) for a downward
			// flip, so presses alternate.
			if (count % 2 == 0)
			{
				print ("up arrow");

				// Sound plays only when the saved "sound" value is 0. PlayerPrefs.GetInt returns 0
				// for a missing key, so sound is on by default.
				if(PlayerPrefs.GetInt("sound")==0)
				{
					jumpSound.Play();
					print("jump sound  "+ jumpSound.isPlaying );
				}
				Player_anim.SetTrigger ("moveup");

				player_down = false;
				
			}
			else
			{
				if(PlayerPrefs.GetInt("sound")==0)
				{
					jumpSound.Play();
				}
				Player_anim.SetTrigger("movedown");
				player_down = true;
				
			}


		}
		// Gravity is rewritten on every frame, so any other code that sets Physics.gravity is
		// overridden here on the next Update.
		if(!player_down)
		{
			Physics.gravity = up_gravity;
			
			
		}
		
		
		if(player_down)
		{
			Physics.gravity = down_gravity;
			
			
		}
		// Once the character goes beyond ±25 on y, the falling sound plays a single time, and only
		// if the level has not been completed.
		if (transform.position.y> 25 || transform.position.y < -25 ) {
			if (PlayerPrefs.GetInt ("sound") == 0 && StopColorSound && islevelcmplt == false) {
				gapFallingSound.Play();
				StopColorSound=false;
			}
		}
	}
	/// <summary>
	/// Runs on every physics step while contact lasts, so counter advances once per call and the
	/// colour check repeats for as long as the contact continues.
	/// </summary>
	void OnCollisionStay(Collision col)
	{
		
		// Waking the body keeps it simulated while it rests on a platform, so the contact
		// callbacks keep firing.
		rb.WakeUp ();

		

		// Read again on every contact tick, so the check methods see the latest saved colour.
		value_of_color =PlayerPrefs.GetInt("color_value");
		counter++;
		// The colour check is skipped for the first 20 contact ticks of the level, which gives a
		// grace period at the start; counter is never reset, so after that the check runs on every
		// tick until a fail is recorded.
		if (counter > 20 && !isFailed) {
			
			// A "PlayerSelected" value other than 1 or 2 means no colour check runs at all.
			if (PlayerPrefs.GetInt ("PlayerSelected") == 1) {
				var PlatformTag = col.gameObject.tag;
				CheckForMotu (PlatformTag);

				
			} else if(PlayerPrefs.GetInt("PlayerSelected")==2){
				var PlatformTag = col.gameObject.tag;
				CheckForPatlu(PlatformTag);

			}

		}
	}
	/// <summary>
	/// Clearing stop_jump makes Ball_jump.OnMouseDown ignore taps while the character is off a
	/// platform.
	/// </summary>
	void OnCollisionExit()
	{
		Ball_jump.stop_jump = false;
	}
	/// <summary>
	/// Landing re-enables taps. The tag "black" fails whatever the colour, "endpoint" finishes the
	/// level, and "red", "yellow" and "green" only tint the smoke here, since the colour mismatch
	/// is checked in OnCollisionStay.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		

		rb.WakeUp ();
		Ball_jump.stop_jump = true;
		
		// Unlike the colour checks, this fail does not look at islevelcmplt, and the object is
		// destroyed after 0.5 s.
		if (col.gameObject.tag == "black") {
			
			WrongBlastParticle.startColor=Color.black;
			WrongBlastParticle.Play();
			
			
			if(PlayerPrefs.GetInt("sound")==0)
			{
				WrongColorSound.Play();
			}
			Destroy(gameObject,0.5f);
			Reverse_Platform.stop_platform = false;
			
			transparent.GetComponent<UISprite>().enabled = true;
			
			pause.GetComponent<BoxCollider>().enabled= false;
			anim1.SetTrigger("down");
			isFailed = true;
			// This overrides the true set on entry, so taps stay disabled after the fail.
			Ball_jump.stop_jump = false;
		}
		
		if(col.gameObject.tag == "endpoint")
		{
			Reverse_Platform.stop_platform = false;
			RendererDisable();
			transparent.GetComponent<UISprite>().enabled = true;

			pause.GetComponent<BoxCollider>().enabled= false;
			// A fail that already happened stops the win animation and the level unlock below.
			if(isFailed == false)
			{
				anim.SetTrigger("windown");
				islevelcmplt=true;
			}
			Ball_jump.stop_jump = false;
			
			// With current level 4 and open_level 4, 5 > 4, so open_level becomes 5. Replaying
			// level 2 gives 3 > 4, which is false, so progress never goes backward.
			if(PlayerPrefs.GetInt("current level")+1 > PlayerPrefs.GetInt("open_level") && isFailed == false){
				
				PlayerPrefs.SetInt("open_level",PlayerPrefs.GetInt("current level")+1);
			}


		}
		// Only the colour is set here; the smoke particle is not played in this method.
		if (col.gameObject.tag == "red") {
			smokeParticle.startColor = Color.red;
			
		} else if (col.gameObject.tag == "yellow") {
			smokeParticle.startColor = Color.yellow;
		} else if (col.gameObject.tag == "green") {
			smokeParticle.startColor = Color.green;
			
		}

	}
	/// <summary>
	/// stop_jump is set to true for every trigger and is cleared again only when a boundary causes
	/// a fail. A boundary reached after the level is complete just ends the level, without the
	/// failed animation.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{

		Ball_jump.stop_jump = true;
		
		if(col.gameObject.tag == "boundary")
		{
			Reverse_Platform.stop_platform = false;
			transparent.GetComponent<UISprite>().enabled = true;
			pause.GetComponent<BoxCollider>().enabled= false;
			
			if(!islevelcmplt)
			{
				
				anim1.SetTrigger("down");
				player_down = true;
				isFailed=true;
				Ball_jump.stop_jump = false;
				
			}
			
		}

		
		
	}
	IEnumerator WaitForAd(float waitTime) {
		yield return new WaitForSeconds(waitTime);
	}
	
	
	/// <summary>
	/// Hides the two renderers by object name: "motuFlip" uses myRenderer1, "patluFlip" uses
	/// myRenderer2, and any other name does nothing. The object itself is not destroyed.
	/// </summary>
	void RendererDisable()
	{
		if (gameObject.name == "motuFlip") {
			
			myRenderer1 [0].enabled = false;
			myRenderer1 [1].enabled = false;
			
		} else if (gameObject.name == "patluFlip") {
			myRenderer2 [0].enabled = false;
			myRenderer2 [1].enabled = false;
			
		}
		
		
	}
	/// <summary>
	/// Each colour branch lists the two platform tags that clash with it. The matching colour tag,
	/// and any other tag such as "endpoint", passes without action.
	/// </summary>
	void CheckForMotu(string PlatformTag)
	{
		// Any one of three sources can select a colour: the saved color_value, the current texture
		// name, or button3d.color_value. The first branch that matches wins, so value 1
		// overrides the others.
		if (value_of_color == 1 || myRenderer1[0].material.mainTexture.name == "Motu_yellow"||button3d.color_value==1) {
			
			// Colour 1 fails on red or green, so only yellow platforms are safe.
			if (PlatformTag == "red"  || PlatformTag == "green")  {
				if(PlayerPrefs.GetInt("sound")==0)
				{
					WrongColorSound.Play();
				}
				
				if(PlatformTag == "red")	{
					WrongBlastParticle.startColor=Color.red;
					WrongBlastParticle.Play();
					
				}
				else if(PlatformTag == "green"){
					WrongBlastParticle.startColor=Color.green;
					WrongBlastParticle.Play();
					print("green particle");
				}
				
				
				// Destroy is delayed 1 s; player_down = true pulls the wreck downward.
				Destroy(gameObject,1);					
				player_down = true;
				Reverse_Platform.stop_platform = false;
				
				transparent.GetComponent<UISprite>().enabled = true;
				
				
				pause.GetComponent<BoxCollider>().enabled= false;
				// After a win the object is still destroyed, but no fail is recorded and no failed
				// animation plays.
				if(!islevelcmplt)
				{
					anim1.SetTrigger("down");
					isFailed = true;
					Ball_jump.stop_jump = false;
				}
			}
		} else if (value_of_color == 2 || myRenderer1[0].material.mainTexture.name == "Motu_red"||button3d.color_value==2) {
			// Colour 2 fails on yellow or green, so red platforms are safe.
			if (PlatformTag == "yellow" || PlatformTag == "green") {
				if(PlayerPrefs.GetInt("sound")==0)
				{
					WrongColorSound.Play();
					print("color sound  "+ WrongColorSound.isPlaying);
				}
				
				if(PlatformTag == "yellow")
				{
					
					WrongBlastParticle.startColor=Color.yellow;
					WrongBlastParticle.Play();
				}
				else if(PlatformTag == "green")
				{
					
					WrongBlastParticle.startColor=Color.green;
					WrongBlastParticle.Play();
					
					
				}		
				
				
				
				
				Destroy(gameObject,1);
				Reverse_Platform.stop_platform = false;
				
				player_down = true;
				print("blue");
				transparent.GetComponent<UISprite>().enabled = true;
				
				pause.GetComponent<BoxCollider>().enabled= false;
				if(!islevelcmplt)
				{
					anim1.SetTrigger("down");
					isFailed = true;
					Ball_jump.stop_jump = false;
				}
				
			}
		}else if (value_of_color == 3 || myRenderer1[0].material.mainTexture.name == "Motu_green"||button3d.color_value==3) {
			// Colour 3 fails on yellow or red, so green platforms are safe.
			if (PlatformTag == "yellow" || PlatformTag == "red") {
				
				if(PlayerPrefs.GetInt("sound")==0)
				{
					WrongColorSound.Play();
					print("color sound  "+ WrongColorSound.isPlaying);
				}
				
				if(PlatformTag == "yellow"){
					WrongBlastParticle.startColor=Color.yellow;
					WrongBlastParticle.Play();
				}
				else if(PlatformTag == "red")
				{
					WrongBlastParticle.startColor=Color.red;
					WrongBlastParticle.Play();
				}				
				
				Destroy(gameObject,1);
				Reverse_Platform.stop_platform = false;

				player_down = true;
				
				print("green");
				transparent.GetComponent<UISprite>().enabled = true;
				
				pause.GetComponent<BoxCollider>().enabled= false;
				if(!islevelcmplt)
				{
					anim1.SetTrigger("down");
					Ball_jump.stop_jump = false;
					isFailed = true;
				}
				
			}
		}
		
		
	}
	
	
	/// <summary>
	/// Mirrors CheckForMotu, but uses myRenderer2 and the Patlu texture names. The comparison is
	/// case-sensitive, so "Patlu_Yellow" and "Patlu_Green" must match the texture names exactly.
	/// </summary>
	void CheckForPatlu(string PlatformTag)
	{
		if (value_of_color == 1 || myRenderer2[0].material.mainTexture.name == "Patlu_Yellow"||button3d.color_value==1) {
			
			
			if (PlatformTag == "red"  || PlatformTag == "green")  {
				if(PlayerPrefs.GetInt("sound")==0)
				{
					WrongColorSound.Play();
					print("color sound  "+ WrongColorSound.isPlaying);
				}
				
				if(PlatformTag == "red")	{
					WrongBlastParticle.startColor=Color.red;
					WrongBlastParticle.Play();
					
				}
				else if(PlatformTag == "green"){
					WrongBlastParticle.startColor=Color.green;
					WrongBlastParticle.Play();
					print("green particle");
				}
				
				
				Destroy(gameObject,1);					
				player_down = true;
				Reverse_Platform.stop_platform = false;

				transparent.GetComponent<UISprite>().enabled = true;

				pause.GetComponent<BoxCollider>().enabled= false;
				if(!islevelcmplt)
				{
					anim1.SetTrigger("down");
					isFailed = true;
					Ball_jump.stop_jump = false;
				}
			}
		} else if (value_of_color == 2  || myRenderer2[0].material.mainTexture.name == "Patlu_red"||button3d.color_value==2) {
			if (PlatformTag == "yellow" || PlatformTag == "green") {
				
				if(PlayerPrefs.GetInt("sound")==0)
				{
					WrongColorSound.Play();
					print("color sound  "+ WrongColorSound.isPlaying);
				}
				
				if(PlatformTag == "yellow")
				{
					
					WrongBlastParticle.startColor=Color.yellow;
					WrongBlastParticle.Play();
				}
				else if(PlatformTag == "green")
				{
					
					WrongBlastParticle.startColor=Color.green;
					WrongBlastParticle.Play();
					
					
				}		
				
				
				
				
				Destroy(gameObject,1);
				Reverse_Platform.stop_platform = false;

				player_down = true;
				
				
				print("blue");
				transparent.GetComponent<UISprite>().enabled = true;
				
				pause.GetComponent<BoxCollider>().enabled= false;
				if(!islevelcmplt)
				{
					anim1.SetTrigger("down");
					isFailed = true;
					Ball_jump.stop_jump = false;
				}
				
				
				
			}
		}else if (value_of_color == 3 || myRenderer2[0].material.mainTexture.name == "Patlu_Green"||button3d.color_value==3) {
			if (PlatformTag == "yellow" || PlatformTag == "red") {
				
				if(PlayerPrefs.GetInt("sound")==0)
				{
					WrongColorSound.Play();
					print("color sound  "+ WrongColorSound.isPlaying);
				}
				
				if(PlatformTag == "yellow"){
					WrongBlastParticle.startColor=Color.yellow;
					WrongBlastParticle.Play();
				}
				else if(PlatformTag == "red")
				{
					WrongBlastParticle.startColor=Color.red;
					WrongBlastParticle.Play();
				}				
				
				Destroy(gameObject,1);
				Reverse_Platform.stop_platform = false;

				player_down = true;
				
				print("green");
				
				transparent.GetComponent<UISprite>().enabled = true;
				
				pause.GetComponent<BoxCollider>().enabled= false;
				if(!islevelcmplt)
				{
					anim1.SetTrigger("down");
					isFailed = true;
					Ball_jump.stop_jump = false;
				}
				
			}
		}
		
		
	}
	
	
	
}

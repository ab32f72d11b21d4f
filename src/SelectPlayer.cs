/*
 * Drives the character-select menu. Start shows the menu buttons, and each jump handler hides all
 * menu objects before loading newModeScene through AutoFade. The sound handlers each play a single
 * clip.
 */
using UnityEngine;

public class SelectPlayer : MonoBehaviour {

	public GameObject exit;
	public GameObject moreGames;
	public GameObject SoundOn;
	public GameObject fbconnect;
	public GameObject hand;
	public GameObject text;
	public GameObject privacyPolicy;
	Animator character_anim;
	GameObject motu;
	GameObject patlu;
	public AudioSource sidehitsound;
	public AudioSource jumponsound;

	void Start () {
		character_anim = gameObject.GetComponent<Animator> ();
		// The first two children are taken as the two characters, so the object needs at least two
		// children or GetChild throws.
		motu = transform.GetChild (0).gameObject;
		patlu = transform.GetChild (1).gameObject;
		exit.SetActive (true);
		moreGames.SetActive (true);
		SoundOn.SetActive (true);
		fbconnect.SetActive (true);
		privacyPolicy.SetActive (true);
	}
	void Update () {
		
	}
	public void AfterMotuJump()
	{
		exit.SetActive (false);
		moreGames.SetActive (false);
		SoundOn.SetActive (false);
		fbconnect.SetActive (false);
		hand.SetActive (false);
		text.SetActive (false);
		privacyPolicy.SetActive (false);
		// Both jump handlers hide the same objects and load the same scene, so the scene change
		// alone does not record which character was picked.
		AutoFade.LoadScene("newModeScene", .5f, 1,Color.white);
	
	}

	public void AfterPatluJump()
		{

		exit.SetActive (false);
		moreGames.SetActive (false);
		SoundOn.SetActive (false);
		fbconnect.SetActive (false);
		hand.SetActive (false);
		text.SetActive (false);
		privacyPolicy.SetActive (false);
		AutoFade.LoadScene("newModeScene", .5f, 1,Color.white);
		}

	public void SideHitSoundPlay()
	{
		sidehitsound.Play();
	}
	public void JumponsoundPlay()
	{
		jumponsound.Play();
	}
	}

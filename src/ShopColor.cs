/*
 * Drives the game-over, shop and store panels of the colour mode. Update copies the coin, bubble
 * and samosa totals from PlayerPrefs into labels every frame. Buy and BuyJet_color trade 50 coins
 * or 50 samosas for one stored item. The panel methods slide the try-again, shop and store objects
 * with iTween. Home, Replay and shop count presses in the failNo preference and show an
 * interstitial on every second one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ShopColor : MonoBehaviour {


	GameObject tryAgain,shop_obj;
	Animator anim_fail,anim_shop,anim_store;
	UILabel GrandTotal_Label,TotalCoins_Label;
	public UILabel samosaCountShop_color;
	public UILabel TotalSamosaShopColor;
	int samosaCount_color;
	int bubblecount;
	public UILabel BubbleCountShopLabel;

	public AudioSource buttonSound;
	public GameObject transparent;

	// Use this for initialization
	void Start () {

		tryAgain = GameObject.Find ("TryAgain");
		shop_obj = GameObject.Find ("Shop");
		store_obj = GameObject.Find ("Store");
		samosaCount_color = 0;
		bubblecount = 0;
		GrandTotal_Label = GameObject.Find ("GrandTotalCoins_Label").GetComponent<UILabel> ();
		TotalCoins_Label = GameObject.Find ("TotalCoinsLabel").GetComponent<UILabel> ();

	}
	
	// Update is called once per frame
	void Update () {

		GrandTotal_Label.text = PlayerPrefs.GetInt("SaveCoins_Color").ToString ();
		BubbleCountShopLabel.text = PlayerPrefs.GetInt("Save_Bubble_Color").ToString ();
		TotalSamosaShopColor.text = PlayerPrefs.GetInt("SaveSamosa_color").ToString ();
		samosaCountShop_color.text = PlayerPrefs.GetInt("SamosaCount_Color").ToString ();
		TotalCoins_Label.text = PlayerPrefs.GetInt("SaveCoins_Color").ToString ();


	}

	public void Home(){


		// failNo is stored in PlayerPrefs, so the count carries over between runs: a stored 3
		// becomes 4 here and an ad shows, and the next press gives 5 and no ad.
		failedNoInt_Color = PlayerPrefs.GetInt ("failNo");
		failedNoInt_Color++;
		PlayerPrefs.SetInt ("failNo", failedNoInt_Color);

		if (failedNoInt_Color % 2 == 0) {
			AdMobManager._AdMobInstance.showInterstitial ();
		}

		if (PlayerPrefs.GetInt ("sound") == 0) 
		{
			
			buttonSound.Play ();

		}

		SceneManager.LoadScene("SelectPlayerScene");
	}


	public void Replay(){

		failedNoInt_Color = PlayerPrefs.GetInt ("failNo");
		failedNoInt_Color++;

		PlayerPrefs.SetInt ("failNo", failedNoInt_Color);

		if (failedNoInt_Color % 2 == 0) {
			AdMobManager._AdMobInstance.showInterstitial ();
		}


		if (PlayerPrefs.GetInt ("sound") == 0) 
		{ 
			buttonSound.Play ();

		}

		// Clearing isSaveLandColor before the reload means BubbleColor's one-time grant of five
		// bubbles is no longer held back by it.
		Respawn_Color.isSaveLandColor = false;
		SceneManager.LoadScene ("TestColorMode");
	}

	public void shop(){
		failedNoInt_Color = PlayerPrefs.GetInt ("failNo");
		failedNoInt_Color++;

		PlayerPrefs.SetInt ("failNo", failedNoInt_Color);

		if (failedNoInt_Color % 2 == 0) {
			AdMobManager._AdMobInstance.showInterstitial ();
		}

		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play ();
			print (" shop button sound  " + buttonSound.isPlaying);
		}
		// The transparent overlay comes on with the shop, while the try-again panel moves off to y
		// = 50 and the shop drops to y = 0.2.
		transparent.GetComponent<UISprite> ().enabled = true;
		iTween.MoveTo (tryAgain, iTween.Hash ("position", new Vector3 (tryAgain.transform.position.x, 50f, 0), "time", 0.5, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo (shop_obj, iTween.Hash ("position", new Vector3 (shop_obj.transform.position.x, 0.2f, 0), "time", 0.5, "easetype", iTween.EaseType.easeOutBounce));

	}


	public void Buy(){
		if (PlayerPrefs.GetInt ("sound") == 0) 
		{
			buttonSound.Play ();

		}

		// Each purchase costs 50 coins: with 120 coins, two presses leave 70 and then 20, and a
		// third only plays the sound.
		if (PlayerPrefs.GetInt ("SaveCoins_Color") >= 50) {

			bubblecount++;

			BubbleCountShopLabel.text = bubblecount.ToString ();

		
			PlayerPrefs.SetInt ("SaveCoins_Color", PlayerPrefs.GetInt ("SaveCoins_Color") - 50);
			PlayerPrefs.SetInt ("Save_Bubble_Color", PlayerPrefs.GetInt ("Save_Bubble_Color") + 1);
			GrandTotal_Label.text = PlayerPrefs.GetInt ("SaveCoins_Color").ToString ();


		}
	}

	public void BuyJet_color(){
		if (PlayerPrefs.GetInt ("sound") == 0) 
		{
			buttonSound.Play ();

		}
		// The same 50-for-one trade as Buy, using samosas as the currency and SamosaCount_Color as
		// the stock.
		if (PlayerPrefs.GetInt ("SaveSamosa_color") >= 50) {

			samosaCount_color++;

			samosaCountShop_color.text = samosaCount_color.ToString ();


			PlayerPrefs.SetInt ("SaveSamosa_color", PlayerPrefs.GetInt ("SaveSamosa_color") - 50);
			PlayerPrefs.SetInt ("SamosaCount_Color", PlayerPrefs.GetInt ("SamosaCount_Color") + 1);
			TotalSamosaShopColor.text = PlayerPrefs.GetInt ("SaveSamosa_color").ToString ();


		}
	}

	static int failedNoInt_Color;

	int AdCount;
	/// <summary>
	/// Drops the try-again panel toward y = -8, then after 0.2 seconds starts a bouncing move to y
	/// = 0.15.
	/// </summary>
	IEnumerator AnimCall_tryagain(){

		iTween.MoveTo (tryAgain, iTween.Hash ("position", new Vector3 (tryAgain.transform.position.x, -8f, 0), "time",0.5f,
			"easetype",iTween.EaseType.easeInElastic));

		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (tryAgain, iTween.Hash ("position", new Vector3 (tryAgain.transform.position.x, 0.15f, 0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
	}
	/// <summary>
	/// Sends the shop panel up to y = 50 and brings the try-again panel back, leaving the
	/// transparent overlay as it is.
	/// </summary>
	public void Back(){

		iTween.MoveTo (shop_obj, iTween.Hash ("position", new Vector3 (shop_obj.transform.position.x, 50f, 0), "time", 0.5, "easetype", iTween.EaseType.easeOutBounce));
		StartCoroutine (AnimCall_tryagain ());

	}



public void Store_click(){

	if (PlayerPrefs.GetInt ("sound") == 0) 
	{ 
		buttonSound.Play ();
		print (" buy button sound  " + buttonSound.isPlaying);
	}

	iTween.MoveTo (shop_obj, iTween.Hash ("position", new Vector3 (shop_obj.transform.position.x, 50f, 0), "time", 0.5, "easetype", iTween.EaseType.easeOutBounce));
	iTween.MoveTo (store_obj, iTween.Hash ("position", new Vector3 (store_obj.transform.position.x, 0.1f, 0), "time", 0.5, "easetype", iTween.EaseType.easeOutBounce));

}

	GameObject store_obj;
	/// <summary>
	/// Hides the store and brings the shop back to y = 0.13 over 0.8 seconds; the overlay is turned
	/// off even though the shop is showing again.
	/// </summary>
	public void Close_Store(){
		
		if (PlayerPrefs.GetInt ("sound") == 0) 
		{
			buttonSound.Play ();
			print (" buy button sound  " + buttonSound.isPlaying);
		}
		iTween.MoveTo (store_obj, iTween.Hash ("position", new Vector3 (store_obj.transform.position.x, 50f, 0), "time", 0.5, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo (shop_obj, iTween.Hash ("position", new Vector3 (shop_obj.transform.position.x, 0.13f, 0), "time", 0.8, "easetype", iTween.EaseType.easeOutBounce));
		transparent.GetComponent<UISprite> ().enabled = false;

	}

	public void showLeaderboard(){
		_GoogleService.ShowLeaderBoard ("LEADERBOARD_ID_PLACEHOLDER");
	}

}

/*
 * Drives the shop and fail-screen panel. It shows saved coin, samosa, bubble and jet counts,
 * trades 50 coins for a bubble or 50 samosas for a samosa item, and slides the TryAgain, Shop and
 * Store panels in and out with iTween. Start must find the named scene objects before Update or
 * any button reads the labels. Totals live in PlayerPrefs, so purchases persist across scenes. A
 * failNo counter shared by Home, Replay and shop shows an interstitial on every second press.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


public class Shop : MonoBehaviour {
	public GameObject transparent;

	private Animator anim_fail;
	private Animator anim_shop;
	private Animator anim_store;

	private UILabel GrandTotal_Label;
	private UILabel BubbleCountShop_Label;
	private UILabel BubbleCount_Label;
	private UILabel SamosaCountShop;	
	private UILabel GrandTotalSamosa;
	private int samosaCounter;
	public static int bubblecount;
	public AudioSource buttonSound;

	private GameObject TryAgain;
	private GameObject shop_obj;
	private GameObject store;

	private static int failedNoInt;
	private int AdCount;

	void Start () {
		player_move3d.power_on = true;
		bubblecount = 0;
		// GameObject.Find returns only active objects, so these panels and labels must be active
		// when the scene starts.
		TryAgain = GameObject.Find ("TryAgain");
		shop_obj = GameObject.Find ("Shop");
		store = GameObject.Find ("Store");

		GrandTotal_Label = GameObject.Find ("GrandTotalCoins_Label").GetComponent<UILabel> ();
		BubbleCountShop_Label = GameObject.Find ("BubbleCountLabel").GetComponent<UILabel> ();
		BubbleCount_Label = GameObject.Find ("BubbleCount").GetComponent<UILabel> ();
		SamosaCountShop = GameObject.Find ("SamosaCountLabel").GetComponent<UILabel> ();		
		GrandTotalSamosa = GameObject.Find ("GrandTotalSamosa").GetComponent<UILabel> ();

	}
	void Update () {
		// Labels are refreshed from PlayerPrefs every frame, so any text set elsewhere in this
		// class is replaced on the next frame.
		GrandTotal_Label.text = PlayerPrefs.GetInt ("SaveCoins_bw").ToString ();
		BubbleCountShop_Label.text = PlayerPrefs.GetInt ("Save_Bubble").ToString ();
		GrandTotalSamosa.text = PlayerPrefs.GetInt ("SaveSamosa_bw").ToString ();
		SamosaCountShop.text = PlayerPrefs.GetInt ("Save_Samosa").ToString ();

	}
	public void Home(){
		// failNo persists between sessions: with a stored 3, this press stores 4 and shows an ad,
		// and the next press stores 5 and skips it.
		failedNoInt = PlayerPrefs.GetInt("failNo");
		failedNoInt++;
		PlayerPrefs.SetInt("failNo",failedNoInt);
		if (failedNoInt % 2 == 0){
			AdMobManager._AdMobInstance.showInterstitial ();	
		}
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play();
		}
		SceneManager.LoadScene ("SelectPlayerScene");
	}
	public void Replay(){
		failedNoInt = PlayerPrefs.GetInt("failNo");
		failedNoInt++;
		PlayerPrefs.SetInt("failNo",failedNoInt);
		if (failedNoInt % 2 == 0){

			AdMobManager._AdMobInstance.showInterstitial ();	
		}
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play();
		}
		Respawning.isSaveLand = false;
		SceneManager.LoadScene ("BW_3D");
	
	}
	public void shop(){
		failedNoInt = PlayerPrefs.GetInt("failNo");
		failedNoInt++;
		PlayerPrefs.SetInt("failNo",failedNoInt);
		if (failedNoInt % 2 == 0){

			AdMobManager._AdMobInstance.showInterstitial ();
		
		}

		GrandTotal_Label.text = PlayerPrefs.GetInt ("SaveCoins_bw").ToString ();	
		GrandTotalSamosa.text = PlayerPrefs.GetInt ("SaveSamosa_bw").ToString ();
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play();
		}
		// The transparent sprite is turned on here and off only in Close_Store. TryAgain moves up
		// to y 20 while Shop drops to y 0.1.
		transparent.GetComponent<UISprite>().enabled = true;
		iTween.MoveTo(TryAgain,iTween.Hash("position",new Vector3(TryAgain.transform.position.x,20,0),"time",0.5,"easetype",iTween.EaseType.easeOutBounce));
		iTween.MoveTo(shop_obj,iTween.Hash("position",new Vector3(shop_obj.transform.position.x,0.1f,0),"time",0.5,"easetype",iTween.EaseType.easeOutBounce));

	}
	public void Buy()
	{
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play();
		}
		// The cost is read and subtracted in separate calls: 120 coins become 70 after one buy,
		// and with fewer than 50 nothing changes.
		if(PlayerPrefs.GetInt ("SaveCoins_bw") >= 50){
			bubblecount ++;
			// Shows the count bought since Start, but Update rewrites this label from Save_Bubble
			// on the next frame.
			BubbleCountShop_Label.text = bubblecount.ToString ();
			PlayerPrefs.SetInt ("SaveCoins_bw", PlayerPrefs.GetInt ("SaveCoins_bw") - 50);
			PlayerPrefs.SetInt ("Save_Bubble", PlayerPrefs.GetInt ("Save_Bubble") + 1);
			GrandTotal_Label.text = PlayerPrefs.GetInt ("SaveCoins_bw").ToString ();
		}
	}

	public void BuyJet()
	{
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play();
		}
		// Uses the same 50-unit price rule as Buy, paid from the saved samosa total.
		if(PlayerPrefs.GetInt ("SaveSamosa_bw") >= 50){
			samosaCounter ++;
			SamosaCountShop.text = samosaCounter.ToString ();
			PlayerPrefs.SetInt ("SaveSamosa_bw", PlayerPrefs.GetInt ("SaveSamosa_bw") - 50);
			PlayerPrefs.SetInt ("Save_Samosa",PlayerPrefs.GetInt("Save_Samosa") + 1);
			GrandTotalSamosa.text = PlayerPrefs.GetInt ("SaveSamosa_bw").ToString ();	
		}
	}
	IEnumerator AnimCall(){
		iTween.MoveTo(TryAgain,iTween.Hash("position",new Vector3(TryAgain.transform.position.x,-8,0),"time",0.5f,"easetype",iTween.EaseType.easeInElastic));
		// TryAgain first heads to y -8, and after 0.2 s a second tween to y 0.2 starts while the
		// first 0.5 s tween is still running.
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(TryAgain,iTween.Hash("position",new Vector3(TryAgain.transform.position.x,0.2f,0),"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
	}
	public void Back(){
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play();
		}
		StartCoroutine(AnimCall());
		// Shop is parked at y 50 while TryAgain returns, and the transparent sprite stays enabled.
		iTween.MoveTo(shop_obj,iTween.Hash("position",new Vector3(shop_obj.transform.position.x,50,0),"time",0.5,"easetype",iTween.EaseType.easeOutBounce));

	}

	public void Store_click(){
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play();
		}
		iTween.MoveTo(shop_obj,iTween.Hash("position",new Vector3(shop_obj.transform.position.x,50,0),"time",0.5,"easetype",iTween.EaseType.easeOutBounce));
		iTween.MoveTo(store,iTween.Hash("position",new Vector3(store.transform.position.x,0.2f,0),"time",0.5,"easetype",iTween.EaseType.easeOutBounce));

	}

	/// <summary>
	/// Brings Shop back to y 0.15 instead of hiding it, so closing the store returns to the shop
	/// panel with the overlay sprite disabled.
	/// </summary>
	public void Close_Store(){
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonSound.Play();
		}
		iTween.MoveTo(shop_obj,iTween.Hash("position",new Vector3(shop_obj.transform.position.x,0.15f,0),"time",0.5,"easetype",iTween.EaseType.easeInElastic));
		iTween.MoveTo(store,iTween.Hash("position",new Vector3(store.transform.position.x,50,0),"time",0.5,"easetype",iTween.EaseType.easeOutBounce));
		transparent.GetComponent<UISprite>().enabled = false;
	}

	public void showLeaderboard(){
		_GoogleService.ShowLeaderBoard ("LEADERBOARD_ID_PLACEHOLDER");
	}
}

/*
 * Shows and hides an exit dialog and quits the app on confirmation. ClickExit, called from Update
 * on Escape, turns on the shared "Transparent" overlay sprite and bounces ExitDialogue to y 0.2.
 * No and Like turn the overlay off and bounce the dialog back to y -2, and Yes quits. Start looks
 * up the overlay by name and hides it, so an object named "Transparent" with a UISprite must exist
 * in the scene. The character select scripts ignore taps while this overlay is enabled.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {

	public GameObject ExitDialogue;
	public AccountValue AccountName;
	public enum AccountValue
	{
		google,
		samsung,
		amazon
	}

	GameObject Transparent;
	// Use this for initialization
	void Start () {
		Transparent = GameObject.Find("Transparent");
		Transparent.GetComponent<UISprite> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held, so ClickExit restarts the tween each of
		// those frames.
		if(Input.GetKey(KeyCode.Escape))
		{
			ClickExit ();
		}
	}
	public void ClickExit()
	{
		Transparent.GetComponent<UISprite> ().enabled = true;
		iTween.MoveTo(ExitDialogue, iTween.Hash("position", new Vector3(ExitDialogue.transform.position.x,0.2f,0), "time", 0.5,"easetype", iTween.EaseType.easeOutBounce));
	}
	public void Yes()
	{
		Application.Quit();
	}
	public void No()
	{
		Transparent.GetComponent<UISprite> ().enabled = false;
		iTween.MoveTo(ExitDialogue, iTween.Hash("position", new Vector3(ExitDialogue.transform.position.x,-2f,0), "time", 0.5,"easetype", iTween.EaseType.easeOutBounce));

	}
	public void Like()
	{
		print ("lIke");
		// Opens the store page that matches AccountName; only the first option appends the app's
		// bundle identifier. Whichever branch runs, the dialog then closes the same way No closes
		// it.
		if (AccountName == AccountValue.google) {
		
			Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
		} else if (AccountName == AccountValue.samsung) {
			Application.OpenURL ("http://www.samsung.com/levant/apps/mobile/galaxyapps/");

		
		} else if (AccountName == AccountValue.amazon) {
			Application.OpenURL ("https://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Example%20Publisher&node=2350149011");


		
		}

		Transparent.GetComponent<UISprite> ().enabled = false;
		iTween.MoveTo(ExitDialogue, iTween.Hash("position", new Vector3(ExitDialogue.transform.position.x,-2f,0), "time", 0.5,"easetype", iTween.EaseType.easeOutBounce));

    }


}

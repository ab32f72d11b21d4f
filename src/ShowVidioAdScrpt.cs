using UnityEngine;
using UnityEngine.SceneManagement;

public class ShowVidioAdScrpt : MonoBehaviour
{
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	public void onWatchVideoClick()
	{
		// Sets the respawn flag for the active scene before the ad starts; any other scene sets no
		// flag but still shows the ad.
		if (SceneManager.GetActiveScene ().name == "BW_3D") {
			
			Respawning.isSaveLand = true;
		} 
		else if (SceneManager.GetActiveScene ().name == "TestColorMode") {
			
			Respawn_Color.isSaveLandColor = true; 

		} 
		UnityAds20._UnityAdInstance.ShowRewardedAd ();
	}

}

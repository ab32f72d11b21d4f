/*
 * Each button handler increments the "failNo" value stored in PlayerPrefs and calls AdMobManager's
 * showInterstitial on every even count. It plays a click when sound is on, then loads a scene: the
 * select screen, this same scene again, or newLevelPage. The active scene is captured in Start so
 * that retry can reload it by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Retry_script : MonoBehaviour 
{
	Scene scene;
	int prev_level,next_level;
	public AudioSource buttonSound;

    /// <summary>
    /// The field is static, but each handler reloads it from PlayerPrefs first, so the stored value
    /// is the counter that persists.
    /// </summary>
    private static int failedNoInt_levels;
    private int AdCount;

    // Use this for initialization
    void Start ()
    {
		scene = SceneManager.GetActiveScene ();
    }

     public void Home()
   	{
        failedNoInt_levels = PlayerPrefs.GetInt("failNo");
        failedNoInt_levels++;
        PlayerPrefs.SetInt("failNo", failedNoInt_levels);
        // Example: a stored 3 becomes 4, which is even, so showInterstitial runs. The next press
        // stores 5 and skips it.
        if (failedNoInt_levels % 2 == 0)
        {
            AdMobManager._AdMobInstance.showInterstitial();
        }

        if (PlayerPrefs.GetInt("sound") == 0)
        {
            buttonSound.Play();
        }

        SceneManager.LoadScene ("SelectPlayerScene");   
        
    }

	public void retry()
    {
        failedNoInt_levels = PlayerPrefs.GetInt("failNo");
        failedNoInt_levels++;
        PlayerPrefs.SetInt("failNo", failedNoInt_levels);
        if (failedNoInt_levels % 2 == 0)
        {
            AdMobManager._AdMobInstance.showInterstitial();
        }
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            buttonSound.Play();
        }

        // scene was read in Start, so this reloads the scene that holds this script.
        SceneManager.LoadScene (scene.name);   
        
    }
	
	public void play_back()
    {
        failedNoInt_levels = PlayerPrefs.GetInt("failNo");
        failedNoInt_levels++;
        PlayerPrefs.SetInt("failNo", failedNoInt_levels);
        if (failedNoInt_levels % 2 == 0)
        {
            AdMobManager._AdMobInstance.showInterstitial();
        }
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            buttonSound.Play();
        }

        SceneManager.LoadScene("newLevelPage");   

    }
	/// <summary>
	/// Next and play_back both load newLevelPage.
	/// </summary>
	public void Next()
    {
        failedNoInt_levels = PlayerPrefs.GetInt("failNo");
        failedNoInt_levels++;
        PlayerPrefs.SetInt("failNo", failedNoInt_levels);
        if (failedNoInt_levels % 2 == 0)
        {
            AdMobManager._AdMobInstance.showInterstitial();
        }
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            buttonSound.Play();
        }

        SceneManager.LoadScene("newLevelPage");   
    }
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}

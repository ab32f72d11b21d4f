/*
 * Mode selection screen. Start sets gravity, and Update removes each mode's lock once its
 * PlayerPrefs flag is 1. Each mode button loads its scene only when the same flag is set, and
 * records ModeNo 1, 2 or 3 first. The flags chain: helpover opens mode 1, Score_Mode1 opens mode 2
 * and Score_Mode2 opens mode 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Modes_Click : MonoBehaviour
{
    public GameObject lock1, lock2, lock3;

    void Start()
    {

        Physics.gravity = new Vector3(0.0f, -20.0f, 0.0f);

    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so a lock disappears as soon as its flag is set; nothing here shows
        // it again.
        if (PlayerPrefs.GetInt("helpover") == 1)
        {
            lock1.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Score_Mode1") == 1)
        {
            lock2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Score_Mode2") == 1)
        {
            lock3.SetActive(false);
        }
    }

    public void HelpWorld()
    {
        SceneManager.LoadScene("HelpScene");
    }
    public void Bw_3d()
    {
        if (PlayerPrefs.GetInt("helpover") == 1)
        {
            Respawning.isSaveLand = false;
            PlayerPrefs.SetInt("ModeNo", 1);
            SceneManager.LoadScene("BW_3D");
        }
    }
    public void Color_3d()
    {
        if (PlayerPrefs.GetInt("Score_Mode1") == 1)
        {
            // Clearing this static lets JetPowerColor.Start seed the first-run charges when the
            // scene loads.
            Respawn_Color.isSaveLandColor = false;
            PlayerPrefs.SetInt("ModeNo", 2);
            SceneManager.LoadScene("TestColorMode");
        }
    }
    public void FlipMode()
    {
        if (PlayerPrefs.GetInt("Score_Mode2") == 1)
        {
            PlayerPrefs.SetInt("ModeNo", 3);
            SceneManager.LoadScene("newLevelPage");
        }
    }
    public void MenuPage()
    {
        SceneManager.LoadScene("SelectPlayerScene");
    }

}

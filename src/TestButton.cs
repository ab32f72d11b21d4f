using UnityEngine;

public class TestButton : MonoBehaviour
{
    public Renderer[] myRenderer1;
    public Renderer[] myRenderer2;

    public Texture[] textures1; // size 3
    public Texture[] textures2; //size 3

    // value set for select color to match
    public static int color_value;


    public AudioSource buttonSound;

    GameObject player;
    GameObject motu;
    GameObject patlu;
  
    // Start is called before the first frame update
    void Start()
    {
        // Static fields keep their value across scene loads, so this resets to 0 (nothing chosen)
        // each start; the buttons only ever set 1, 2 or 3.
        color_value = 0;

        // GameObject.Find returns only active objects, so motuPlayer and patluPlayer must both be
        // active when this Start runs.
        player = GameObject.FindGameObjectWithTag("Player");
        motu = GameObject.Find("motuPlayer");
        patlu = GameObject.Find("patluPlayer");

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Color codes: 1 yellow, 2 red, 3 green. Both textures arrays follow this same index order.
    /// </summary>
    public void ChangeYellow()
    {
        // Ignored while paused, so the color cannot change behind the pause screen.
        if (!pause_color3d.isPaused)
        {
            // A sound pref of 0 means sound on; GetInt returns 0 for a missing key, so sound is on
            // by default.
            if (PlayerPrefs.GetInt("sound") == 0)
                buttonSound.Play();

            if (player != null || motu.activeInHierarchy)
            {
                myRenderer1[0].material.mainTexture = textures1[0]; // change current active player to yellow
                color_value = 1; // indicates the selected color
            }

            if (player != null || patlu.activeInHierarchy)
            {
                myRenderer2[0].material.mainTexture = textures2[0]; // change current active player to yellow
                color_value = 1; // indicates the selected color
            }
        }
    }

    public void ChangeRed()
    {
        if (!pause_color3d.isPaused)
        {
            if (PlayerPrefs.GetInt("sound") == 0)
                buttonSound.Play();

            if (player != null || motu.activeInHierarchy)
            {
                myRenderer1[0].material.mainTexture = textures1[1]; // change current active player to red
                color_value = 2; // indicates the selected color
            }

            if (player != null || patlu.activeInHierarchy)
            {
                myRenderer2[0].material.mainTexture = textures2[1]; // change current active player to red
                color_value = 2; // indicates the selected color
            }
        }

    }

    public void ChangeGreen()
    {
        if (!pause_color3d.isPaused)
        {
            if (PlayerPrefs.GetInt("sound") == 0)
                buttonSound.Play();

            if (player != null || motu.activeInHierarchy)
            {
                myRenderer1[0].material.mainTexture = textures1[2]; // change current active player to green
                color_value = 3; // indicates the selected color
            }

            if (player != null || patlu.activeInHierarchy)
            {
                myRenderer2[0].material.mainTexture = textures2[2]; // change current active player to green
                color_value = 3; // indicates the selected color
            }
        }

    }
    
}

using UnityEngine;
using UnityEngine.SceneManagement;

public class TestColorJump : MonoBehaviour {

    public GameObject motu;
    public GameObject patlu;

    Rigidbody rb1;
    Rigidbody rb2;

    RaycastHit hit;

    public float upforce;
    float delay;

    bool one_click = false; // start it at false
    bool timer_running;
    float timer_for_double_click = 0.0f;

    public AudioSource jumpSound;

    Animator motuAnim;
    Animator patluAnim;

    /// <summary>
    /// Static, so it is cleared in Start to drop any value left from the previous scene.
    /// </summary>
    public static bool stop_doubleClick; // not allow player for 2nd jump while samosa holder UI animation is running

    // Use this for initialization
    void Start () {
        delay = 0.5f; //time between two clicks for double click

        stop_doubleClick = false;
        

        // Only the selected character's Rigidbody and Animator are fetched; the other pair stays
        // null, so every later use branches on the same PlayerSelected value.
        if (PlayerPrefs.GetInt("PlayerSelected") == 1)
        {
            rb1 = motu.GetComponent<Rigidbody>();
            motuAnim = motu.GetComponent<Animator>();
        }
        else if (PlayerPrefs.GetInt("PlayerSelected") == 2)
        {
            rb2 = patlu.GetComponent<Rigidbody>();
            patluAnim = patlu.GetComponent<Animator>();
        }

        // Global setting; TestColorSpawn sets the same value, so change both together.
        Physics.gravity = new Vector3(0f, -20f, 0f); // to fast down the player
    }

    /// <summary>
    /// Each tap on this collider adds one upward impulse; nothing here checks for ground contact.
    /// </summary>
    void OnMouseDown()
    {
        if (!TestPlayer.isRespawn && TestPlayer.move_up)
        {
            if (motu != null && patlu != null)
            {
                if (!Respawn_Color.isTryAgainCall)
                {
                    if (PlayerPrefs.GetInt("sound") == 0)
                        jumpSound.Play();

                    if (PlayerPrefs.GetInt("PlayerSelected") == 1)
                    {
                        rb1.AddForce(Vector3.up * upforce, ForceMode.Impulse);
                        motuAnim.SetTrigger("jump_up");
                    }
                    else if (PlayerPrefs.GetInt("PlayerSelected") == 2)
                    {
                        rb2.AddForce(Vector3.up * upforce, ForceMode.Impulse);
                        patluAnim.SetTrigger("jump_up");
                    }
                }

            }
        }
            
    }


    // Update is called once per frame
    void Update () {

        Ray ray2 = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (!JetPower_Color.isPower)
        {
            if (Input.GetMouseButtonDown(0)) // Double Click for Jet Power
            {
                // Collider.Raycast tests only this object's collider, so taps elsewhere never
                // count toward a double tap.
                if (GetComponent<Collider>().Raycast(ray2, out hit, 1000.0f)) // to detect if double click is order only on jump button
                {
                    if (hit.transform.gameObject.name == "jump")
                    {
                        if (!one_click) // first click no previous clicks
                        {
                            one_click = true;
                            timer_for_double_click = Time.time; // save the current time
                        }
                        else
                        {
                            one_click = false; //found a double click, now reset
                            // Power needs at least one samosa, no samosa UI animation, no respawn
                            // or try-again in progress, and the previous jet run ended.
                            if (PlayerPrefs.GetInt("SamosaCount_Color") > 0 && !stop_doubleClick && !TestPlayer.isRespawn && !Respawn_Color.isTryAgainCall && JetPower_Color.isJetEnds)
                            {
                                JetPower_Color.isPower = true;
                                JetPower_Color.onlyOnceFlg = true;
                            }
                        }

                    }
                }

            }

            // Example: first tap at 10.0s; a second tap by 10.5s triggers power, otherwise the
            // first tap is dropped. This reset only runs while power is off.
            if (one_click && Time.time - timer_for_double_click > delay)
                one_click = false; //found one click timing, but this is not followed by an another click - reset   
        }

    }
}

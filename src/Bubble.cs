/*
 * Runs the timed bubble power-up for the selected character. PowerUp spends one stored bubble from
 * PlayerPrefs, fills the NGUI power bar and shows the character's bubble sprite. BubbleTimeGap
 * attaches a particle effect a second later. Update drains the bar on each unpaused frame. Once
 * the bar reaches zero, or the player is respawning, Update hides the bubble and destroys the
 * effect. When the bar empties it also hands double-click and power control back through static
 * flags shared with the movement and jump classes. The sprite's enabled state is the on/off flag
 * that stops a second bubble from starting while one is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Bubble : MonoBehaviour {


    public GameObject bubbleMotu, bubblePatlu, powerParticle, getBubbleParticle, power_bar;
    GameObject go1, go2, bubble_power;

    int count;
    public static bool powerCondition,powerBar;
    public UILabel BubbleCount_Label;


    public AudioSource PowerClickSound, PowerSound;

    /// <summary>
    /// Seconds a full bar lasts. Update subtracts 1/30 of the bar per second, so fillAmount 1
    /// reaches 0 after about 30 seconds of unpaused play.
    /// </summary>
    private float waitTime = 30;



    // Use this for initialization
    void Start()
    {


        //CAHNGES IN PLYER SELECTION PART
        if (PlayerPrefs.GetInt("PlayerSelected") == 1)
        {
            bubble_power = bubbleMotu;
        }
        else if (PlayerPrefs.GetInt("PlayerSelected") == 2)
        {
            bubble_power = bubblePatlu;
        }
        player_move3d.power_on = true;
        powerCondition = false;
        power_bar.GetComponent<UISprite>().fillAmount = 0;

        // First run only: grants 5 bubbles and marks the grant as done. This is skipped when the
        // scene was reloaded by a paid respawn.
        if (PlayerPrefs.GetInt("initial_power") == 0 && !Respawning.isSaveLand)
        {
            PlayerPrefs.SetInt("Save_Bubble", 5);
            PlayerPrefs.SetInt("initial_power", 1);
        }

    }

    // Update is called once per frame
    void Update()
    {

        //DECREASE POWER IMAGE SLIDER
        if (powerBar == true)
        {
            if (!pause_bw3d.IsPaused && !player_move3d.isRespawn)
            {
                power_bar.GetComponent<UISprite>().fillAmount -= 1 / waitTime * Time.deltaTime;
            }


            //CHECK BETWEEN 0 AND 1
            if (power_bar.GetComponent<UISprite>().fillAmount > 0 && power_bar.GetComponent<UISprite>().fillAmount <= 1)
            {
                JetPower.isPower = false;
                print("between 0 & 1......" + JetPower.isPower);

                jump_bw_3d.stop_doubleClick = true;
            }

            //CHECK ON BOOL TO 
            if (power_bar.GetComponent<UISprite>().fillAmount == 0)
            {
                count++;
            }

        }

        //STTART AFTER 0 CALL
        if (count >= 1)
        {
            // Shutdown after the bar empties: hides the bubble, removes the effect attached by
            // BubbleTimeGap and resets count.
            bubble_power.GetComponent<SpriteRenderer>().enabled = false;
            Destroy(go2);
            count = 0;

            //when power finished..... at the timr of 30 sec
            jump_bw_3d.stop_doubleClick = false;
            player_move3d.power_on = true;
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                PowerSound.Stop();
            }
        }

        //OBJECT DESTROY AT THE TIME OF RESPAWN IF CHARACTER PRESH AT THE TIME OF BUBBLE ON
        if (player_move3d.isRespawn)
        {
            bubble_power.GetComponent<SpriteRenderer>().enabled = false;
            Destroy(go2);
            power_bar.GetComponent<UISprite>().fillAmount = 0;

        }

        //BUBBLE SHOW ON THE SCREEN
        if (PlayerPrefs.GetInt("Save_Bubble") >= 0)
        {
            BubbleCount_Label.text = PlayerPrefs.GetInt("Save_Bubble").ToString();
        }

    }

    public void PowerUp()
    {



        // Starts only when no bubble is showing, at least one is stored, and no respawn or
        // try-again is under way; Respawning.Close_Respawn sets the try-again flag.
        if (!bubble_power.GetComponent<SpriteRenderer>().enabled && PlayerPrefs.GetInt("Save_Bubble")>0 && !player_move3d.isRespawn && !Respawning.isTryAgainCall)
        {
            print(" bubble power on.....");
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                PowerClickSound.Play();
                print("power click sound  " + PowerClickSound.isPlaying);
            }


            //POWER FILL
            power_bar.GetComponent<UISprite>().fillAmount = 1;
            powerBar = true;

            //INSTANTIATE EFFECT AND PARUTICLE
            go1 = Instantiate(getBubbleParticle, new Vector3(18.78f, 11.34f, 0), Quaternion.identity);

            count = 0;

            //BUBBLE ON
            bubble_power.GetComponent<SpriteRenderer>().enabled = true;
            player_move3d.power_on = false;
            PlayerPrefs.SetInt("Save_Bubble", PlayerPrefs.GetInt("Save_Bubble") - 1);
            StartCoroutine(BubbleTimeGap());

        }
    }

    IEnumerator BubbleTimeGap()
    {
        yield return new WaitForSeconds(1);

        if (PlayerPrefs.GetInt("sound") == 0 && !player_move3d.isRespawn && !Respawning.isTryAgainCall)
        {
            PowerSound.Play();
        }

        // Parenting the effect to the object tagged bubble makes it follow that object, and go2 is
        // the handle that Update destroys.
        go2 = Instantiate(powerParticle, GameObject.FindGameObjectWithTag("bubble").transform.position, Quaternion.identity);
        go2.transform.parent = GameObject.FindGameObjectWithTag("bubble").transform;
    }
}

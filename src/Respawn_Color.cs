/*
 * Sells a revive in the colour mode for coins saved in "SaveCoins_Color", priced at 50 times the
 * static counter n: 50, then 100, then 150. A purchase sets the static isSaveLandColor and reloads
 * the scene; the new instance's Start sees the flag, lifts the selected player one unit right and
 * five up with gravity off, and runs a countdown that freezes platforms, coins and spawning before
 * handing control back. Giving up clears the flag, sends the panel away and brings in the
 * try-again panel; the next load without a pending revive resets the price to 50.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Revive panel for the colour mode, the twin of Respawning: buy a life with "SaveCoins_Color"
/// or give up and bring the try-again panel.
/// </summary>
public class Respawn_Color : MonoBehaviour
{

    GameObject Respawn;
    public GameObject TryAgain, power_click, pause, motu, patlu;
    Rigidbody rb1, rb2;
    public GUIText number;
    public static bool isSaveLandColor, isTryAgainCall;
    /// <summary>
    /// Price multiplier; static so it survives the reload a purchase triggers, and reset to 1 only
    /// on a load without a pending revive.
    /// </summary>
    static int n;
    bool isspawn, isCollect, ismove;
    UILabel totalCoins_Respawn, CollectCoins_Respawn;


    // Use this for initialization
    void Start()
    {
        isspawn = false;
        isCollect = false;
        ismove = false;
        isTryAgainCall = false;

        // ANIM GAMEOBJECT FIND OUT
        Respawn = GameObject.Find("Respawn");
        totalCoins_Respawn = GameObject.Find("TotalCoinRespawn_color").GetComponent<UILabel>();
        CollectCoins_Respawn = GameObject.Find("CollectCoin_Respawn_color").GetComponent<UILabel>();

        //CAHNGES IN PLYER SELECTION PART
        if (PlayerPrefs.GetInt("PlayerSelected") == 1)
        {
            rb1 = GameObject.Find("motuPlayer").GetComponent<Rigidbody>();
        }
        else if (PlayerPrefs.GetInt("PlayerSelected") == 2)
        {
            rb2 = GameObject.Find("patluPlayer").GetComponent<Rigidbody>();
        }

        if (!isSaveLandColor)
        {
            n = 1;
            CollectCoins_Respawn.text = "50";
        }



        //WHEN WANT TO RESPAWN
        if (isSaveLandColor)
        {
            if (PlayerPrefs.GetInt("PlayerSelected") == 1)
            {
                motu.transform.position = new Vector3(motu.transform.position.x + 1, motu.transform.position.y + 5, motu.transform.position.z);
                rb1.isKinematic = true;// gravity off
            }
            else if (PlayerPrefs.GetInt("PlayerSelected") == 2)
            {
                patlu.transform.position = new Vector3(patlu.transform.position.x + 1, patlu.transform.position.y + 5, patlu.transform.position.z);
                rb2.isKinematic = true;// gravity off
            }
            StartCoroutine(wait_tym());
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The price label is rewritten every frame from n, and Respawn_Coins parses it back as the
        // price to charge.
        CollectCoins_Respawn.text = ((50 * n)).ToString();
        if (ismove)
        {
            // ismove makes this a one-time refresh of the coin total after a purchase.
            totalCoins_Respawn.text = PlayerPrefs.GetInt("SaveCoins_Color").ToString();
            ismove = false;
        }


        // When UnityAds20's flag is up, the panel is sent to y 100 and the scene reloads, keeping
        // whatever isSaveLandColor holds; the flag is then cleared.
        if (UnityAds20.isRespawn_back)
        {
            iTween.MoveTo(Respawn, iTween.Hash("position", new Vector3(Respawn.transform.position.x, 100, 0), "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            UnityAds20.isRespawn_back = false;

        }

    }

    IEnumerator wait_tym()
    {
        // From Start, gravity returns after 0.5 + 0.5 + 1 + 1 + 0.1 + 0.2 = 3.3 s, and double
        // clicks are allowed again 2 s after that.
        yield return new WaitForSeconds(0.5f);
        // Each flag set here is reversed once the countdown ends, except move_up, which the
        // next landing sets again.
        TestPlatformMove.stopPlatform = true;
        CoinsMove.stop_coin = false;
        TestColorSpawn.isInstantiate = true;
        TestPlayer.flg = true;
        TestPlayer.move_up = false;
        TestColorJump.stop_doubleClick = true;

        //disable power , pause click during the countdown
        power_click.GetComponent<BoxCollider>().enabled = false;
        pause.GetComponent<BoxCollider>().enabled = false;

        yield return new WaitForSeconds(0.5f);
        number.text = "3";
        yield return new WaitForSeconds(1);
        number.text = "2";
        yield return new WaitForSeconds(1);
        number.text = "1";
        yield return new WaitForSeconds(0.1f);
        number.text = " ";
        yield return new WaitForSeconds(0.2f);

        if (PlayerPrefs.GetInt("PlayerSelected") == 1)
        {
            // Only the selected player's rigidbody was fetched in Start, so the same pref picks
            // which one to release.
            rb1.isKinematic = false;// gravity on
        }
        else if (PlayerPrefs.GetInt("PlayerSelected") == 2)
        {
            rb2.isKinematic = false;// gravity on
        }
        TestPlatformMove.stopPlatform = false;
        CoinsMove.stop_coin = true;
        TestColorSpawn.isInstantiate = false;
        TestPlayer.flg = false;
        //enable power , pause click after the countdown
        power_click.GetComponent<BoxCollider>().enabled = true;
        pause.GetComponent<BoxCollider>().enabled = true;
        yield return new WaitForSeconds(2);
        TestColorJump.stop_doubleClick = false;
        print("chcek respwn_color1....");
    }

    IEnumerator AnimCall()
    {

        yield return new WaitForSeconds(1);

        // The try-again panel drops to y 0.15 one second after the revive panel starts leaving.
        iTween.MoveTo(TryAgain, iTween.Hash("position", new Vector3(TryAgain.transform.position.x, 0.15f, 0), "time", 0.5f, "easetype", iTween.EaseType.easeInBounce));
    }

    public void Close_Respawn()
    {
        // isspawn makes giving up work once per scene instance; later calls do nothing.
        if (!isspawn)
        {
            isSaveLandColor = false;
            iTween.MoveTo(Respawn, iTween.Hash("position", new Vector3(Respawn.transform.position.x, 100, 0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            print("chcek respwn_color2....");
            TestPlayer.isRespawn = false;
            // BubbleColor, JetPower_Color and TestColorJump refuse while this is set.
            isTryAgainCall = true;
            StartCoroutine(AnimCall());
            isspawn = true;
        }

    }

    public void Respawn_Coins()
    {



        // With coins exactly equal to the price this first branch wins, since it is tested first.
        if (PlayerPrefs.GetInt("SaveCoins_Color") >= int.Parse(CollectCoins_Respawn.text) && !isCollect)
        {
            isSaveLandColor = true;
            // LoadScene takes effect after this frame, so the lines below still run; n and
            // isSaveLandColor are static and carry into the reloaded scene.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            // n is raised before the charge, so 50 * (n - 1) is the price just shown: with n at 1
            // the charge is 50 and the next price shown is 100.
            n++;
            ismove = true;
            PlayerPrefs.SetInt("SaveCoins_Color", PlayerPrefs.GetInt("SaveCoins_Color") - (50 * (n - 1)));

            iTween.MoveTo(Respawn, iTween.Hash("position", new Vector3(Respawn.transform.position.x, 100, 0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            print("waittym_color call1....");
        }

        else if (PlayerPrefs.GetInt("SaveCoins_Color") <= int.Parse(CollectCoins_Respawn.text) && !isCollect)
        {
            // Too few coins only sets a 1 to 1.5 scale on the price label's TweenScale;
            // WaitForTween swaps it to 1.5 to 1 after 0.5 s.
            print("coin_color tweenScale............");
            CollectCoins_Respawn.GetComponent<TweenScale>().from = new Vector3(1, 1, 1);

            CollectCoins_Respawn.GetComponent<TweenScale>().to = new Vector3(1.5f, 1.5f, 1.5f);
            StartCoroutine(WaitForTween());
        }
    }
    IEnumerator WaitForTween()
    {
        yield return new WaitForSeconds(0.5f);
        CollectCoins_Respawn.GetComponent<TweenScale>().from = new Vector3(1.5f, 1.5f, 1.5f);
        CollectCoins_Respawn.GetComponent<TweenScale>().to = new Vector3(1f, 1f, 1f);
    }

}

/*
 * Runs one jet flight for the selected character: Start picks motu's or patlu's objects from the
 * "PlayerSelected" pref and puts every flag at rest. Nothing in this class sets the static isPower
 * true; once it is set, the first such frame spends one charge and fills the bar to 1. Each later
 * frame keeps the player kinematic near this object's position and lets a vertical drag move it
 * between y 0 and 6. The bar drains over 30 s of unpaused play, and at zero JetPowerEnds clears
 * isPower, holds a one-second pause and hands the player back to physics.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Runs the black-and-white mode's jet power: spends a stored charge, keeps the player aloft while
/// a bar drains, lets vertical drags steer, then lands the player. The charge total lives in the
/// "Save_Samosa" pref.
/// </summary>
public class JetPower : MonoBehaviour
{
    public GameObject power_click;
    public GameObject samosa_bar;
    public GameObject motu, patlu;
    public GameObject jet1,jet2;
    public ParticleSystem AfterJetPowerParticle1;
    public ParticleSystem AfterJetPowerParticle2;
    public ParticleSystem jetRelease1, jetrelease2,smoke_motu, smoke_patlu;

    ParticleSystem AfterJetPowerParticle;
    ParticleSystem jetRelease;
    ParticleSystem smoke;

    GameObject player, Jet;
    public UILabel jetPowerCount;

    /// <summary>
    /// Starts true in Start and is cleared by the first flight frame; nothing in this class sets it
    /// true again, so here the charge is spent at most once per Start.
    /// </summary>
    public static bool onlyOnceFlg;
    public static bool isPower;

    /// <summary>
    /// Raised at most once per flight, guarded by isTrueOnce, and cleared when the next flight
    /// begins.
    /// </summary>
    public static bool isCallBase;

    private bool isSamosaBar;
    private bool isflg;
    private bool isTrueOnce;
    Vector3 initialMousePos, initialBgPos, mousePos;
    private bool ispress;
    public AudioSource JetSound;
    public static bool isInputDown;
    private float waitTime = 30;

    void Start()
    {
        if (PlayerPrefs.GetInt("PlayerSelected") == 1)
        {
            player = motu;
            Jet = jet1;
            AfterJetPowerParticle = AfterJetPowerParticle1;
            jetRelease = jetRelease1;
            smoke = smoke_motu;
            Jet.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("PlayerSelected") == 2)
        {
            player = patlu;
            Jet = jet2;
            AfterJetPowerParticle = AfterJetPowerParticle2;
            jetRelease = jetrelease2;
            smoke = smoke_patlu;
            Jet.SetActive(false);
        }
        isCallBase = false;
        isTrueOnce = false;
        isInputDown = true;
        isPower = false;
        ispress = false;
        onlyOnceFlg = true;
        isflg = false;
        samosa_bar.GetComponent<UISprite>().fillAmount = 0f;
        // Grants three jet powers once on a fresh run. The grant is skipped while a revive is
        // restoring a saved landing.
        if (PlayerPrefs.GetInt("initial_SamosaPower") == 0 && !Respawning.isSaveLand)
        {
            PlayerPrefs.SetInt("Save_Samosa", 3);
            PlayerPrefs.SetInt("initial_SamosaPower", 1);
        }
        jetPowerCount.text = PlayerPrefs.GetInt("Save_Samosa").ToString();
    }
    /// <summary>
    /// Landing holds the game paused for one second, then restores physics and the running
    /// animations.
    /// </summary>
    IEnumerator JetPowerEnds()
    {
        // Clearing isflg happens before the first yield, so it takes effect inside StartCoroutine
        // and Update starts this coroutine only once per landing.
        isflg = false;

        isPower = false;
        player_move3d.power_on = false;
        pause_bw3d.IsPaused = true;
        yield return new WaitForSeconds(1);
        AfterJetPowerParticle.Stop();
        player_move3d.isRespawn = false;
        // Only after the one-second wait does the player leave kinematic mode, so gravity resumes
        // together with the run animations; the power button collider is enabled again last.
        player.GetComponent<Rigidbody>().isKinematic = false;
        player_move3d.power_on = true;

        player.GetComponent<Animator>().SetTrigger("motubackrun");
        player.GetComponent<Animator>().SetTrigger("jump_up");
        pause_bw3d.IsPaused = false;
        power_click.GetComponent<BoxCollider>().enabled = true;
    }


    void Update()
    {
        // Checked every frame, so the jet stays hidden both before the first flight, when Start
        // leaves the bar at 0, and after the bar empties.
        if (samosa_bar.GetComponent<UISprite>().fillAmount == 0)
        {
            Jet.SetActive(false);
            jetRelease.Stop();
        }

        // isflg is set further down in this Update, after this check, so the landing begins the
        // frame after the bar empties: the player drops 0.1 units and JetPowerEnds starts.
        if (AfterJetPowerParticle.isPlaying && isflg)
        {
            player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y - 0.1f, player.transform.position.z);
            StartCoroutine(JetPowerEnds());
        }
        if (isSamosaBar)
        {
            if (!pause_bw3d.IsPaused && !player_move3d.isRespawn)
            {
                // At 1/30 of the bar per second a full bar takes 30 s; time spent paused or
                // respawning is not counted.
                samosa_bar.GetComponent<UISprite>().fillAmount -= 1f / waitTime * Time.deltaTime;
            }
            // On empty the flight ends: jet off, landing particles and smoke on, the jetdown
            // trigger fired, and isSamosaBar cleared so this block stops running.
            if (samosa_bar.GetComponent<UISprite>().fillAmount == 0)
            {
                isflg = true;
                AfterJetPowerParticle.Play();
                player.GetComponent<Rigidbody>().WakeUp();
                Jet.SetActive(false);
                jetRelease.Stop();
                smoke.Play();
                player.GetComponent<Animator>().SetTrigger("jetdown");
                isSamosaBar = false;
            }

            // isCallBase is set at most once per flight, earlier when move_distance is smaller. At
            // 5 or less it fires below half a bar (15 s left). Above 8 it fires below 0.3 (9 s
            // left); Script2 raises the speed to 9 and then 10, so this last step has no upper
            // bound.
            if (script_platform.move_distance <= 5f && samosa_bar.GetComponent<UISprite>().fillAmount < 0.5f && samosa_bar.GetComponent<UISprite>().fillAmount > 0 && !isTrueOnce)
            {
                isCallBase = true;
                print("jet base call..." + isCallBase);
                isTrueOnce = true;
            }

            // For move_distance 5 or less the earlier 0.5 test fires before this 0.45 one, and
            // isTrueOnce then blocks it.
            if (script_platform.move_distance <= 6f)
            {
                if (samosa_bar.GetComponent<UISprite>().fillAmount < 0.45f && samosa_bar.GetComponent<UISprite>().fillAmount > 0 && !isTrueOnce)
                {
                    isCallBase = true;
                    print("jet base call..." + isCallBase);
                    isTrueOnce = true;
                }
            }
            else if (script_platform.move_distance <= 7f)
            {
                if (samosa_bar.GetComponent<UISprite>().fillAmount < 0.43f && samosa_bar.GetComponent<UISprite>().fillAmount > 0 && !isTrueOnce)
                {
                    isCallBase = true;
                    print("jet base call..." + isCallBase);
                    isTrueOnce = true;
                }
            }
            else if (script_platform.move_distance <= 8f)
            {
                if (samosa_bar.GetComponent<UISprite>().fillAmount < 0.39f && samosa_bar.GetComponent<UISprite>().fillAmount > 0 && !isTrueOnce)
                {
                    isCallBase = true;
                    print("jet base call..." + isCallBase);
                    isTrueOnce = true;
                }
            }
            else if (samosa_bar.GetComponent<UISprite>().fillAmount < 0.3f && samosa_bar.GetComponent<UISprite>().fillAmount > 0 && !isTrueOnce)
            {
                isCallBase = true;
                print("jet base call..." + isCallBase);
                isTrueOnce = true;
            }
        }

        if (isPower)
        {
            // First frame of a flight: reset the once-per-flight guards, fill the bar, spend one
            // "Save_Samosa" charge and show the new count.
            if (onlyOnceFlg)
            {
                isCallBase = false;
                isTrueOnce = false;
                Script2.isOnceflg = false;
                samosa_bar.GetComponent<UISprite>().fillAmount = 1;
                player.GetComponent<Animator>().SetTrigger("jetup");
                PlayerPrefs.SetInt("Save_Samosa", PlayerPrefs.GetInt("Save_Samosa") - 1);
                jetPowerCount.text = PlayerPrefs.GetInt("Save_Samosa").ToString();
                isSamosaBar = true;
                onlyOnceFlg = false;
            }

            // Each flight frame y is reset to 4 and the player made kinematic, then eased 9% of
            // the way toward this object's position; an active drag below then sets the position
            // outright.
            player.transform.position = new Vector3(player.transform.position.x, 4f, player.transform.position.z);
            player.GetComponent<Rigidbody>().isKinematic = true;
            Jet.SetActive(true);
            jetRelease.Play();
            if (PlayerPrefs.GetInt("sound") == 0 && !JetSound.isPlaying)
            {
                JetSound.Play();
            }
            smoke.Stop();
            Script2.wait_time = 2.3f;
            // The power button ignores clicks until the landing ends.
            power_click.GetComponent<BoxCollider>().enabled = false;
            player.transform.position = Vector3.Lerp(player.transform.position, transform.position, 0.09f);

            // Drags are read only while isInputDown is set and no respawn or try-again is under
            // way.
            if (isInputDown && !player_move3d.isRespawn && !Respawning.isTryAgainCall)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    initialMousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane));

                    // A press counts only at world y below 9 and x above 0.2; it records this
                    // object's position as the drag origin.
                    if (initialMousePos.y < 9f && initialMousePos.x > 0.2f)
                    {
                        initialBgPos = transform.position;
                        ispress = true;
                    }
                }
                if (Input.GetMouseButton(0))
                {
                    mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane));
                    if (ispress == true)
                    {
                        float distance_y = mousePos.y - initialMousePos.y;

                        if (player.transform.position.y >= 0)
                        {
                            if (player.transform.position.y <= 6f)
                            {
                                // Each world unit dragged moves the player 13 units from the
                                // origin, at x offset 0.81: from an origin at y 4, dragging up 0.2
                                // gives y 6.6, which the next check clamps to 6.
                                player.transform.position = initialBgPos + new Vector3(0.81f, distance_y * 13f, 0f);
                            }
                        }
                        // Out-of-range positions snap to x 0.81 with y 0 or 6, which keeps the 0
                        // to 6 test above passing on the next frame.
                        if (player.transform.position.y < 0)
                        {
                            player.transform.position = new Vector3(0.81f, 0, player.transform.position.z);
                        }
                        if (player.transform.position.y > 6f)
                        {
                            player.transform.position = new Vector3(0.81f, 6, player.transform.position.z);
                        }
                    }
                }
                if (Input.GetMouseButtonUp(0))
                {
                    // Releasing ends the drag; a new press must pass the area test again.
                    ispress = false;
                }
            }
        }
    }
}

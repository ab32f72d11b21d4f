/*
 * Drives platform, coin and samosa spawning for a run. Start resets shared static state and shows
 * only the character chosen by the PlayerSelected preference. While isInstantiate is false, each
 * Update plays that character's music, spawns platforms under AllPlatforms one at a time, keeps
 * coin and jet-power samosa coroutines going, and raises TestPlatformMove.movedistance as a frame
 * counter grows. The flags flg, flg1 and flg2 each allow only one platform or coroutine in flight
 * at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestColorSpawn : MonoBehaviour {
    public GameObject[] platform;
    public GameObject[] Coins;
    public GameObject[] Coin_Samosa;

    public GameObject AllPlatforms;

    public GameObject motu;
    public GameObject patlu;


    GameObject go;

    public Vector3 SpawnPoint;
    public Vector3 CoinsSpawnPoint;
    public Transform UpSpwnPnt;
    public Transform spwnPoint_mid;

    float[] change_y = { 0f, -1f, -1.5f }; // y position for platform spawn
    float[] WaitForCoins = { 3f, 6f, 10f }; // time to wait for coins spwan 
    float[] CoinSamosaChange_y = { 4f, 5.5f };

    bool flg;
    bool flg1;
    bool flg2;

    /// <summary>
    /// Static, so it survives scene reloads; Start zeroes it only when
    /// Respawn_Color.isSaveLandColor is false, so a continued run keeps its speed level.
    /// </summary>
    static int count;

    int random_pltfm;
    public static float wait_time;
    public static bool isInstantiate;

    public static bool isOnceflg;
     

    public AudioSource MotuSound;
    public AudioSource PlayAreaSound;

    // Use this for initialization
    void Start () {

        flg = flg1 = flg2 = false;
        isInstantiate = false;

        Physics.gravity = new Vector3(0f, -20f, 0f); // to fast down the player

        wait_time = 2.2f;

        isOnceflg = false;

        if (!Respawn_Color.isSaveLandColor) // don't reset platform speed, if consume life from shop
        {
            TestPlatformMove.movedistance = 5f;
            count = 0;
        }
        
        if(PlayerPrefs.GetInt("PlayerSelected") == 1)
        {
            motu.SetActive(true);
            patlu.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("PlayerSelected") == 2)
        {
            motu.SetActive(false);
            patlu.SetActive(true);
        }

    }

    // spawn coins for bonus score and also for use for downside jet power
    private IEnumerator SpawnCoins()
    {
       // Coins needs at least four entries; after a wait of 3, 6 or 10 seconds flg1 clears,
       // letting Update start the next coin spawn.
       Instantiate(Coins[Random.Range(0, 4)], CoinsSpawnPoint, Quaternion.identity); // max exclusive
       yield return new WaitForSeconds(WaitForCoins[Random.Range(0, 3)]);

        if (flg1)
            flg1 = false;
    }


    private IEnumerator SpawnCoins_SamosaUp()
    {
        // Coin_Samosa needs at least five entries; each spawns at y 4 or 5.5, and flg2 stays set
        // for 1.5 seconds, so samosas appear about that often while jet power lasts.
        Instantiate(Coin_Samosa[Random.Range(0, 5)], new Vector3(UpSpwnPnt.transform.position.x , CoinSamosaChange_y[Random.Range(0, 2)], UpSpwnPnt.transform.position.z) , Quaternion.identity);
        yield return new WaitForSeconds(1.5f);

        if (flg2)
            flg2 = false;
    }

    // Update is called once per frame
    void Update () {

        if (PlayerPrefs.GetInt("PlayerSelected") == 1)
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                if (!MotuSound.isPlaying)
                    MotuSound.Play();

                if (PlayAreaSound.isPlaying) // only for motu , stop play area sound and light sound
                    PlayAreaSound.Stop();
            }

        }
        else if (PlayerPrefs.GetInt("PlayerSelected") == 2)
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                if (MotuSound.isPlaying)
                    MotuSound.Stop();

                if (!PlayAreaSound.isPlaying)
                    PlayAreaSound.Play();
            }
        }


        if (!isInstantiate)
        {

            // Stops the counter at 2001, just past the top speed threshold.
            if (count <= 2000)
                count++;

            if (!flg)
            {
                // Index 9, the tenth prefab, is spawned once when jet power starts with isCallBase
                // set; isOnceflg blocks a repeat until it is cleared, and otherwise the integer
                // range gives 0 to 8.
                if (JetPower_Color.isPower && JetPower_Color.isCallBase && !isOnceflg)
                {

                    random_pltfm = 9;
                    isOnceflg = true;
                }
                else
                {
                    random_pltfm = Random.Range(0, 9);

                }


                // With worldPositionStays false this position is taken as local to AllPlatforms; y
                // is 0, -1 or -1.5.
                go = Instantiate(platform[random_pltfm], new Vector3(SpawnPoint.x, change_y[Random.Range(0, 3)], SpawnPoint.z), Quaternion.identity);
                go.transform.SetParent(AllPlatforms.transform, false);
                flg = true;
            }


            if (go.name == "Yellow1(Clone)" || go.name == "Red1(Clone)" || go.name == "Green1(Clone)") // single platform with fix size 
            {
                // flg clears once the platform's estimated far edge has reached spwnPoint_mid,
                // allowing the next spawn. For example, x 20, three children and a child depth of
                // 2 give 20 + 2.9 × 3 × 2 = 37.4, so with spwnPoint_mid at x 40 the next platform
                // spawns on the following frame.
                if ((go.transform.position.x + (2.9f * go.transform.childCount * go.transform.GetChild(0).GetComponent<Renderer>().bounds.size.z)) <= spwnPoint_mid.transform.position.x)
                    flg = false;
            }

            if (go.name == "Yellow2(Clone)" || go.name == "Red2(Clone)" || go.name == "Green2(Clone)") // platform with childs of same size
            {
                if ((go.transform.position.x + (2.3f * go.transform.childCount * go.transform.GetChild(0).GetComponent<Renderer>().bounds.size.z)) <= spwnPoint_mid.transform.position.x)
                    flg = false;

            }

            if (go.name == "Yellow3(Clone)" || go.name == "Red3(Clone)" || go.name == "Green3(Clone)")
            {
                if ((go.transform.position.x + (2.4f * go.transform.childCount * go.transform.GetChild(0).GetComponent<Renderer>().bounds.size.z)) <= spwnPoint_mid.transform.position.x)
                    flg = false;
            }

            if (go.name == "jetBase 1(Clone)")
            {
                if ((go.transform.position.x + (2.4f * go.transform.childCount * go.transform.GetChild(0).GetComponent<Renderer>().bounds.size.z)) <= spwnPoint_mid.transform.position.x)
                    flg = false;
            }

            if (!flg1)
            {
                if (!JetPower_Color.isPower)
                {
                    StartCoroutine(SpawnCoins());
                    flg1 = true;
                }
            }

            if (JetPower_Color.isPower)
            {
                if (!flg2)
                {
                    StartCoroutine(SpawnCoins_SamosaUp());
                    flg2 = true;
                }
            }

            // Speed steps with counted frames: at count 1200 the 1000 branch sets 7.5, and below
            // 500 the speed stays at the value Start set.
            if (count >= 2000)
                TestPlatformMove.movedistance = 9f;
            else if (count >= 1500)
                TestPlatformMove.movedistance = 8.5f;
            else if (count >= 1000)
                TestPlatformMove.movedistance = 7.5f;
            else if (count >= 500)
                TestPlatformMove.movedistance = 6.5f;
        }

    }
}

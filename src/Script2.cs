/*
 * Runs the endless platform scene. Start enables the selected character, sets gravity and spawns a
 * cloud. Each frame it keeps the matching music playing. Unless isInstantiate is set, it also
 * counts frames to raise script_platform's shared speed and spawns a new platform once the last
 * one has scrolled far enough. It spawns coins, or samosas during jet power, through coroutines
 * gated by flags, and replaces the cloud once it is gone.
 */
using UnityEngine;
using System.Collections;

public class Script2 : MonoBehaviour
{
	/// <summary>
	/// With int arguments, Random.Range(0,2) returns 0 or 1, so platforms spawn at y -3 or -1.32.
	/// </summary>
	float[] change_y=new float[3]{-3f,-1.32f,1f};
    float[] CoinsChange_y=new float[2]{4f,3.5f};
    float[] CoinSamosaChange_y=new float[2]{4f,5.5f};
    /// <summary>
    /// The wait in seconds after a coin spawn, picked at random from these three values.
    /// </summary>
    float[] WaitTimeRange=new float[3]{10f,14f,18f};
	
	public GameObject[] obj;
	public GameObject[] coins;
	public GameObject[] Coin_Samosa;//have all the samosas for jet power
	public GameObject AllPlatforms;
	public GameObject motu,patlu;
	public Transform spawnpoint;
	public Transform CoinsSpawnPnt;
    public Transform UpSpwnPnt;//for samosas
	public Transform spwnPoint_mid;
	
	/// <summary>
	/// flg is true while the last platform still lies right of the mid point. flg1 and flg2 stay
	/// true while a coin or samosa coroutine waits.
	/// </summary>
	private bool flg,flg2;
	
	private float Width_onePltfrm;
	private int random_pltfm;
	
	public static bool isInstantiate;
	public static bool flg1,isOnceflg;

	public GameObject cloud;
	private GameObject cloud_prefab;
	private GameObject go;
	public Transform cloud_pos;
	public Texture[] textures;
	
	public static float wait_time;
	public static float count;
	public AudioSource MotuSound,PlayAreaSound;

	void Start ()
	{
	    cloud_prefab = Instantiate (cloud, cloud_pos.position, Quaternion.identity) as GameObject;

		flg=flg1=flg2=false;
		isOnceflg=false;
		// When isSaveLand is set, the static speed and count keep their values from before the
		// reload, so the difficulty carries over.
		if(!Respawning.isSaveLand)
		{
			script_platform.move_distance=5f;
			count=0;
		}
		wait_time=4.0f;

		isInstantiate=false;

		// Physics.gravity is global, so this changes gravity for every rigidbody in the scene.
		Physics.gravity=new Vector3(0,-20,0);
		if(PlayerPrefs.GetInt("PlayerSelected")==1)
		{
			motu.SetActive(true);
			patlu.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("PlayerSelected")==2)
		{
			motu.SetActive(false);
			patlu.SetActive(true);
		}
	}
	
	IEnumerator SpawnCoins()
	{
        GameObject coinObject;

        coinObject=Instantiate(coins[(Random.Range(0,4))],new Vector3(CoinsSpawnPnt.transform.position.x,CoinsChange_y [Random.Range(0,2)],CoinsSpawnPnt.transform.position.z),Quaternion.identity);

		// flg1 stays true for 10, 14 or 18 seconds, so only one coin group spawns per wait.
		yield return new WaitForSeconds(WaitTimeRange[Random.Range(0,3)]);
		
		if(flg1)
		{
			flg1=false;
		}
	}

	IEnumerator SpawnCoins_SamosaUp()//for jetpower collectable
	{
		GameObject samosa;

        samosa=Instantiate(Coin_Samosa[Random.Range(0,5)],new Vector3(((UpSpwnPnt.transform.position).x),CoinSamosaChange_y[Random.Range(0,2)],(UpSpwnPnt.transform.position).z),Quaternion.identity);
		yield return new WaitForSeconds(2.5f);
		
		if(flg2)
		{
			flg2=false;
		}
	}
	
	void Update ()
	{
		if(PlayerPrefs.GetInt("PlayerSelected")==1)
		{
			   		if(PlayerPrefs.GetInt("sound")==0)
			{
				if(!MotuSound.isPlaying)
				{
					MotuSound.Play();
				}
				if(PlayAreaSound.isPlaying)
				{
					PlayAreaSound.Stop();
				}
			}
		}
		else
		   if(PlayerPrefs.GetInt("PlayerSelected")==2)
		{
		   if(PlayerPrefs.GetInt("sound")==0)
				{
					if(MotuSound.isPlaying)
					{
						MotuSound.Stop();
					}
					if(!PlayAreaSound.isPlaying)
					{
						PlayAreaSound.Play();
					}
				}
				
		}
		// pause_bw3d sets isInstantiate while paused, which stops counting and spawning.
		if(!isInstantiate)
		{
			// count rises one per frame up to 3001, so the speed steps depend on frame rate.
			if(count<=3000)
			{
				count++;
			}
			
			if(!flg)
			{
				// During jet power with the base called, index 6 is chosen once, and isOnceflg
				// blocks repeats. Otherwise an index from 0 to 5 is picked.
				if(JetPower.isPower && JetPower.isCallBase && !isOnceflg)
				{
					random_pltfm=6;
					isOnceflg=true;
				}
				else
				{
					random_pltfm=Random.Range(0,6);
				}
				go=Instantiate(obj[random_pltfm],new Vector3(spawnpoint.transform.position.x,change_y[Random.Range(0,2)],spawnpoint.transform.position.z),Quaternion.identity);
				// Passing false makes the spawn position local to AllPlatforms.
				go.transform.SetParent(AllPlatforms.transform,false);
				flg=true;
			}

			if (go.name=="Black1(Clone)" || go.name=="White1(Clone)")
			{
				// Example: a clone with 4 children, whose first is 1 unit deep in z, counts as
				// 3.4*4*1 = 13.6 long. The next platform spawns once x + 13.6 reaches
				// spwnPoint_mid.
				if(go.transform.position.x+( 3.4f* go.transform.childCount*(go.transform.GetChild(0).GetComponent<Renderer>().bounds.size.z))<=spwnPoint_mid.transform.position.x)
				{
					flg=false;
				}
			}
			else if(go.name=="Black2(Clone)" || go.name=="White2(Clone)")
			{
				if(go.transform.position.x+(2.5f*go.transform.childCount*(go.transform.GetChild(0).GetComponent<Renderer>().bounds.size.z))<=spwnPoint_mid.transform.position.x)
				{
					flg=false;
				}
			}
			else if(go.name=="jetBase(Clone)")
			{
				if(go.transform.position.x+(2.3f*go.transform.childCount*(go.transform.GetChild(0).GetComponent<Renderer>().bounds.size.z))<=spwnPoint_mid.transform.position.x)
				{
					flg=false;
				}
			}
			
			// Coins spawn only without jet power, and samosas only with it.
			if(!flg1 && !JetPower.isPower)
			{
				StartCoroutine(SpawnCoins());
				flg1=true;
			}
			
			if(JetPower.isPower && !flg2)
			{
				StartCoroutine(SpawnCoins_SamosaUp());
				flg2=true;
			}

			// Once the cloud object is destroyed, Unity's null check is true and a new cloud is
			// made.
			if(cloud_prefab==null)
			{
			    cloud_prefab = Instantiate (cloud, cloud_pos.position, Quaternion.identity) as GameObject;
			}

			// The steps are checked from the top, so the highest match wins. Count 1200 gives 7,
			// count 3001 gives 10, and below 500 the speed is left as it was.
			if(count>=3000)
			{
				script_platform.move_distance=10f;
			}
			else if(count>=2000)
			{
				script_platform.move_distance=9f;
			}
			else if(count>=1500)
			{
				script_platform.move_distance=8f;
			}
			else if(count>=1000)
			{
				script_platform.move_distance=7f;
			}
			else if(count>=500)
			{
				script_platform.move_distance=6.5f;
			}
		}
	}
}

/*
 * Spawns obstacles and coins on two separate coroutine loops, keeps one cloud in the scene and
 * raises the level's pace with a frame counter. The flg and flg1 flags keep one coroutine of each
 * kind running at a time: Update starts one, and the coroutine clears its flag after its wait.
 */
using UnityEngine;
using System.Collections;

public class platform_move : MonoBehaviour {

	public GameObject[] obj;
	public GameObject[] coins;
	public Transform spawnpoint,CoinsSpawnPnt;
	float[] change_y = new float[3] {-2f,-1.32f,0f };
	float[] CoinsChange_y = new float[2]{ 4.5f,3.5f};
	float[] WaitTimeRange = new float[3]{10f,8f,15f};
	bool flg,flg1;
	public GameObject cloud;
	GameObject cloud_prefab;
	public Transform cloud_pos;
	public static float wait_time,count;
	// Use this for initialization
	void Start () {
		cloud_prefab = Instantiate (cloud, cloud_pos.position, Quaternion.identity) as GameObject;
		wait_time = 2.7f;
		count = 0f;
	}

	IEnumerator Spawnwaves()
	{

		// Random.Range with integers excludes the upper bound, so obj needs nine prefabs and the
		// spawn y is -2, -1.32 or 0.
		Instantiate (obj [Random.Range (0, 9)], new Vector3 (spawnpoint.transform.position.x, change_y [Random.Range (0, 3)], 
			spawnpoint.transform.position.z), Quaternion.identity);

		yield return new WaitForSeconds (wait_time);
		flg = false;

		if (GameObject.FindGameObjectWithTag ("Player") != null) {
		
		GameObject.FindGameObjectWithTag ("Player").GetComponent<BoxCollider> ().enabled = true;

			print (GameObject.FindGameObjectWithTag ("Player").GetComponent<BoxCollider> ().enabled);
	}
	}

		

	IEnumerator SpawnCoins()
	{
		Instantiate (coins[Random.Range(0,2)], new Vector3 (CoinsSpawnPnt.transform.position.x, CoinsChange_y [Random.Range (0, 2)], 
			CoinsSpawnPnt.transform.position.z), Quaternion.identity);

		yield return new WaitForSeconds (WaitTimeRange[Random.Range(0,3)]);
		flg1 = false;


	}

	// Update is called once per frame
	void Update () {
		count ++;
		if (flg == false) {
			StartCoroutine (Spawnwaves ());
			flg = true;
		}

		if (flg1 == false) {
			StartCoroutine (SpawnCoins ());
			flg1 = true;
		}

		if (cloud_prefab == null) {
			cloud_prefab = Instantiate (cloud, cloud_pos.position, Quaternion.identity) as GameObject;
		} else if (count >= 1000f) {
			print ("second increament");

			Script1.move_distance = 9f;
			wait_time = 1.5f;
		} else if (count >= 500f) {

			print ("first increament");
			Script1.move_distance = 7.5f;
			wait_time = 2.2f;
		}
	}
}

/*
 * Spawns one of the first two prefabs in obj at spawnPoint every 1.48 seconds. flg holds Update
 * back until the running coroutine's wait ends.
 */
using UnityEngine;
using System.Collections;    
  
public class new_instantiate : MonoBehaviour 
{
	public GameObject[] obj;
	public Transform spawnPoint;
	bool flg=false;
	void Start ()
	{
		
	}
	
	IEnumerator SpawnWaves()
	{
		Instantiate(obj[Random.Range(0,2)],spawnPoint.position,Quaternion.identity);	
		
		yield return new WaitForSeconds(1.48f);
		
		flg=false;
	}
	
	void Update ()
	{
		if(!flg)
		{
			StartCoroutine(SpawnWaves());
			flg=true;
		}
	}
}

/*
 * Runs a player that jumps with the up arrow and swaps between red and green sprites with space.
 * Touching a collider tagged with the other colour ends the run and loads the demo scene two
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class new_player_move : MonoBehaviour
{
	SpriteRenderer spr;
	public Sprite red,green;
	Rigidbody rb;
	int count;
	bool jump;
	bool flg=false;
	public float up_speed;
	
	void Start ()
	{
		spr = GetComponent<SpriteRenderer>();
		rb = GetComponent<Rigidbody>();
		count=1;
		jump=true;
	}
	
	IEnumerator Start_Again()
	{
		// flg is set first, so collisions during the wait start no second reload.
		flg=true;
		
		print ("wait for 5 sec");
		
		yield return new WaitForSeconds(2);

		SceneManager.LoadScene("demo");
	}
	
	void Update ()
	{
		// Each press adds one impulse while jump is true.
		if(Input.GetKeyDown(KeyCode.UpArrow) && jump==true)
		{
			print ("jump ");
			rb.AddForce(Vector3.up*up_speed,ForceMode.Impulse);
		}
		if(Input.GetKeyDown(KeyCode.Space))
			{
			count++;
			// count starts at 1, so the first press makes 2 and turns red to green. The next press
			// makes 3 and turns green back to red.
			if(count%2==0)
			{
				if(spr.sprite==red)
				{
					spr.sprite=green;
				}
			}
			else
			{
				if(spr.sprite==green)
				{
					spr.sprite=red;
				}
			}
		}
	}
	
	void OnCollisionStay(Collision col)
	{
		jump=true;
		if(spr.sprite==red)
		{
			if(col.gameObject.tag=="green")
			{
				jump=false;
				if(!flg)
				{
					StartCoroutine(Start_Again());
				}
			}
		}
		else if(spr.sprite==green)
		{
			if(col.gameObject.tag=="red")
			{
				jump=false;
				if(!flg)
				{
					StartCoroutine(Start_Again());
				}
			}
		}
	}
	
	/// <summary>
	/// Leaving a contact blocks jumping until OnCollisionStay sets jump again.
	/// </summary>
	void OnCollisionExit()
	{
		jump=false;
	}
}

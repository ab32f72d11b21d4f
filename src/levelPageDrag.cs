/*
 * Caches its Rigidbody and sets flg on start. The update and mouse handlers have empty bodies, so
 * nothing else happens.
 */
using UnityEngine;
using UnityEngine.UI;


public class levelPageDrag : MonoBehaviour {
 
	private Rigidbody rb;
	private Vector3 screen_pt;
	private Vector3 offset;
	private Vector3 cuurScreenpt;
	private Vector3 curr_pos;
	private bool flg;

	void Start () {

		rb = GetComponent<Rigidbody> ();
		flg = true;
	}

	void Update () {		
			
	}

	void OnMouseDown()
	{

	}
	void OnMouseUp()
	{

	}

	void OnMouseDrag()
	{ 

	}



}

/*
 * A MonoBehaviour whose Start and Update callbacks have empty bodies.
 */
using UnityEngine;

public class ModesNew_Script : MonoBehaviour 
{

	void Start ()
	{
		
	}

	void Update ()
	{

	}
}

using UnityEngine;

/// <summary>
/// Scrolls a coin or samosa left at its own speed and destroys it once it is well off screen.
/// </summary>
public class CoinsMove : MonoBehaviour
{
	public static bool stop_coin;
	public float speed;

	void Start ()
	{
		// As script_platform.stop_platform, true means moving. Pause, respawn and help set it false.
		stop_coin = true;
	}

	// Update is called once per frame
	void Update ()
	{
		if(stop_coin)
		{
			transform.position = new Vector3(transform.position.x-speed*Time.deltaTime,transform.position.y,transform.position.z);

			if(transform.position.x<=-200)
			{
				Destroy(gameObject);
			}
		}
	}
}

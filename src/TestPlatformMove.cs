using UnityEngine;

public class TestPlatformMove : MonoBehaviour
{
    public static float movedistance;

    public static bool stopPlatform; // pause , game over
    // Use this for initialization

    void Start()
    {
        stopPlatform = false;
    }


    // Update is called once per frame
    void Update()
    {

        if (!stopPlatform)
        {
            // Speed is one shared static value, so every platform moves at the same speed and
            // changes speed together.
            transform.position = new Vector3(transform.position.x - movedistance * Time.deltaTime, transform.position.y, transform.position.z);

            // Past x -200 the platform is off screen and is removed, so platforms do not pile up.
            if (transform.position.x <= -200f) // to prevent frame droping
            {
                Destroy(gameObject);
            }
        }


    }
}

/*
 * Slides the object left at the shared move_distance units per second, which platform_move raises,
 * and schedules its destruction 40 seconds later.
 */
using UnityEngine;

public class Script1 : MonoBehaviour
{
    public static float move_distance;
    // Use this for initialization
    void Start()
    {
        move_distance = 5.5f;
    }

    void FixedUpdate()
    {
        transform.position = new Vector3(transform.position.x - move_distance * Time.deltaTime, transform.position.y, transform.position.z);
        Destroy(this.gameObject, 40f);
    }
}

/*
 * Scrolls a level page sideways by drag. This object is the scroll target, and each frame
 * levelpage eases toward it. Start restores the target's x from PlayerPrefs base_transform, which
 * this class only reads, and uses 95 when none is stored. A drag moves the target by 18 times the
 * horizontal finger movement, clamped to -50 through 97.
 */
using UnityEngine;

public class LevelPageSwipe : MonoBehaviour
{

    public GameObject levelpage;
    Vector3 initialMousePos, initialBgPos, mousePos;
    private bool ispress;
    public static bool iscollided;

    void Start()
    { 
        
        print("base pos   " + PlayerPrefs.GetFloat("base_transform"));
        // A stored 0 counts as unset, so a saved position of exactly 0 also opens at 95.
        if (PlayerPrefs.GetFloat("base_transform") == 0)
        {
            transform.position = new Vector3(95f, transform.position.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(PlayerPrefs.GetFloat("base_transform"), transform.position.y, transform.position.z);
        }
        ispress = false;
        iscollided = false;

    }

    void Update()
    {
        // Each frame covers 9% of the remaining gap; a 10-unit gap shrinks to 9.1 after one frame.
        levelpage.transform.position = Vector3.Lerp(levelpage.transform.position, transform.position, 0.09f);

        if (Input.GetMouseButtonDown(0))
        {
            print("hhhhhhh");
            initialMousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane));
            initialBgPos = transform.position;
            ispress = true;

        }

        if (Input.GetMouseButton(0))
        {
            mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane));
            if (ispress == true)
            {
                float distance_x = mousePos.x - initialMousePos.x;

                // Writes happen only while the target is already within -50 to 97, then the result
                // is clamped. For example, a 0.5-unit drag moves it by 9.
                if (transform.position.x >= -50)
                {
                    if (transform.position.x <= 97)
                    {
                        transform.position = initialBgPos + new Vector3(distance_x * 18f, 0, 0f);
                        if (transform.position.x > 97)
                        {
                            transform.position = new Vector3(97, transform.position.y, transform.position.z);

                        }
                        if (transform.position.x < -50)
                        {
                            transform.position = new Vector3(-50, transform.position.y, transform.position.z);
                        }
                    }
                }

            }
        }


        if (Input.GetMouseButtonUp(0))
        {
            
            // Releasing ends the drag, so the next press measures from the target's position at
            // that moment.
            ispress = false;
        }
    }
    
       
 }

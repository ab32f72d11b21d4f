/*
 * Flips gravity on mouse or tap input. OnMouseDown alternates player_down on each accepted tap,
 * and Update writes Physics.gravity as ±80 from it on every frame. Taps count only while the
 * static stop_jump is true; Ball_Reverse_move sets it on collision enter and clears it on exit or
 * on a fail.
 */
using UnityEngine;

public class Ball_jump : MonoBehaviour {
    int count;
    public static bool player_down;
    /// <summary>
    /// Shared gate. It starts true in Start, and other scripts toggle it when the character lands
    /// or leaves.
    /// </summary>
    public static bool stop_jump;
    Vector3 up_gravity;
    Vector3 down_gravity;
    public Animator motuAnim;
    public Animator patluAnim;
    public AudioSource jumpSound;
	// Use this for initialization
	void Start () {
        player_down = true;
        count = 1;
        stop_jump = true;
        up_gravity = new Vector3(0, 80, 0);
        down_gravity = new Vector3(0, -80, 0);
	}
    /// <summary>
    /// Needs a collider on this object to receive clicks. The parity of count alternates the
    /// direction, and the first accepted tap goes up.
    /// </summary>
    void OnMouseDown()
    {
        if (stop_jump)
        {
            count++;
           
            if (count % 2 == 0)
            {
                if(PlayerPrefs.GetInt("sound")==0)
                {
                    jumpSound.Play();
                }
                if(PlayerPrefs.GetInt("PlayerSelected")==1){
                    motuAnim.SetTrigger("moveup");
                }
                else if(PlayerPrefs.GetInt("PlayerSelected")==2){ 
                    patluAnim.SetTrigger("moveup");
                }
                player_down = false;
            }
            else
            {
                    
                if(PlayerPrefs.GetInt("sound")==0)
                    {
                        jumpSound.Play();
                    }
                    if(PlayerPrefs.GetInt("PlayerSelected")==1){
                        motuAnim.SetTrigger("movedown");
                    }
                    else if(PlayerPrefs.GetInt("PlayerSelected")==2){ 
                        patluAnim.SetTrigger("movedown");
                    }
                player_down = true;
            }
           
        }
        
    }
    /// <summary>
    /// Ball_Reverse_move also writes Physics.gravity (±60) on every frame. If both run, whichever
    /// Update executes later in the frame sets the value that is used.
    /// </summary>
    void Update () {
        
        if (player_down == false)
        {   
            print("__________________" +Physics.gravity);
           
            Physics.gravity = up_gravity;
        }
        if (player_down == true)
        {  
            
            Physics.gravity = down_gravity;
        }
        
		
	}
}

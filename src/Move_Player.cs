/*
 * Controls a physics-driven player in a colour-matching runner. The up arrow gives an upward
 * impulse while move_up allows it, and contact sets move_up. The score rises by one each frame
 * until the player falls below y = -12; that fall ends the round and may store a new high score in
 * PlayerPrefs. Touching an object whose tag names a different colour from the current sprite
 * switches off the player's box collider, so it drops through.
 */
using UnityEngine;

public class Move_Player : MonoBehaviour
{

    SpriteRenderer spr;
    public Sprite red, blue, green;
    Rigidbody rb;
    public float up_speed;
	public static bool move_up;
	public static bool flg;

	int score_count;
	int high_score_count;
	UILabel score;
	UILabel highScoreValue;
	GUIText current_score;

	Animator anim_failed, anim_play;
    // Use this for initialization
    void Start()
    {

        rb = GetComponent<Rigidbody>();
        spr = GetComponent<SpriteRenderer>();
		flg = false;

		score = GameObject.Find ("Score").GetComponent<UILabel> ();
		highScoreValue=GameObject.Find("HighScoreValue").GetComponent<UILabel>();

		move_up = true;
			current_score = GameObject.Find ("CurrentScore").GetComponent<GUIText> ();

		anim_failed = GameObject.Find ("failed").GetComponent<Animator> ();
		anim_play = GameObject.Find ("play").GetComponent<Animator> ();
    }

    // Update is called once per frame
    void Update()
    {



		// flg turns true at game over, so the score counts frames survived; at 60 frames per
		// second a 10-second run scores 600.
		if(flg==false)
		{
			score_count ++;
			current_score.text = "Score : " + score_count.ToString ();
		}


        if (Input.GetKeyDown(KeyCode.UpArrow) && (move_up == true))
        {
            print("move up");
            rb.AddForce(Vector3.up * up_speed, ForceMode.Impulse);
			move_up = true;
		
        }


		// The position stays below -12 after the fall, so these game-over steps and the high-score
		// check run again each frame.
		if (transform.position.y < -12f)
		{

			flg = true;
			move_up = false;

			print ("game over");	
			anim_failed.SetTrigger ("down");
			score.text = " SCORES :  "+ score_count;
		

			if(score_count > PlayerPrefs.GetInt("save_highscore")) {
				high_score_count = score_count;
				PlayerPrefs.SetInt ("save_highscore", high_score_count);
			}

			highScoreValue.text=" "+ PlayerPrefs.GetInt ("save_highscore");

			print ("play again");

			for(int i=0;i<1000;i++)
			{
				anim_play.SetTrigger ("down");
			}
		}
    }

    /// <summary>
    /// Any contact allows a jump. A mismatch, such as a red sprite on a blue- or green-tagged
    /// object, disables the collider and blocks jumping. platform_move re-enables the BoxCollider
    /// of the object tagged Player after each spawn wait.
    /// </summary>
    void OnCollisionStay(Collision col)
    {
       
            move_up = true;
            if(spr.sprite == red)
            {
                if (col.gameObject.tag == "blue" || col.gameObject.tag == "green")
                {
                    print("red sprite");
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                    move_up = false;

                }
				else
				{
				print ("else red");

				print (gameObject.GetComponent<BoxCollider> ().enabled);
				}
			
            }
            else if(spr.sprite == blue)
            {
                if (col.gameObject.tag == "green" || col.gameObject.tag == "red")
                {
                    print("blue sprite");
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                    move_up = false;
                }
				else
				{
				print ("else blue");
				print (gameObject.GetComponent<BoxCollider> ().enabled);
				}
			
            }
            else if(spr.sprite == green)
            {
                if (col.gameObject.tag == "blue" || col.gameObject.tag=="red")
                {
                    print("green sprite");
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                    move_up = false;
                }
				else
				{
				print ("else green");
				print (gameObject.GetComponent<BoxCollider> ().enabled);
				}
			
            }
        
    }

    /// <summary>
    /// Leaving contact forbids jumping until the next OnCollisionStay.
    /// </summary>
    void OnCollisionExit(Collision c)
    {
        move_up = false;
    }


}

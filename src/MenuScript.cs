/*
 * Sets gravity to -20 on y, then every 3 seconds applies a random texture to five renderers and
 * tints the smoke and base platform to match. The fifth renderer gets the texture on its first two
 * materials. flg keeps Update from starting a new ChangeAll until the previous one has finished.
 * myRenderer needs at least five entries and textures at least three.
 */
using UnityEngine;
using System.Collections;

public class MenuScript: MonoBehaviour {
	public ParticleSystem smoke;
    public  Renderer[] myRenderer;
    public Texture[] textures;
    public Renderer base_platform,title;
    public UISprite play_button;

    private bool flg;
    // Use this for initialization
    void Start () {
		Physics.gravity = new Vector3 (0.0f, -20.0f, 0.0f);


    }

   
  

    
    void Update ()
    {
        if (!flg)
        {
            StartCoroutine(ChangeAll());
            flg = true;
        }
    }

    IEnumerator ChangeAll()
    {
        yield return new WaitForSeconds(3);
        // The integer Range excludes its upper bound, so r is 0, 1 or 2, matching the three colour
        // branches.
        int r = UnityEngine.Random.Range(0, 3);
        myRenderer[0].material.mainTexture = textures[r];
        myRenderer[1].material.mainTexture = textures[r];
        myRenderer[2].material.mainTexture = textures[r];
        myRenderer[3].material.mainTexture = textures[r];
        myRenderer[4].materials[0].mainTexture = textures[r];
        myRenderer[4].materials[1].mainTexture = textures[r];
        if (r == 0)
        {
            smoke.startColor = Color.yellow;
            base_platform.material.color = Color.yellow;

        }
        else if (r == 1)
        {
            smoke.startColor = Color.red;
            base_platform.material.color = Color.red;

        }
        else if (r == 2)
        {
            smoke.startColor = Color.green;
            base_platform.material.color = Color.green;

        }

        // Clearing flg lets the next Update start another cycle, so the change repeats about every
        // 3 seconds.
        flg = false;

    }
}

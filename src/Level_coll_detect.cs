using UnityEngine;
using UnityEngine.SceneManagement;

public class Level_coll_detect : MonoBehaviour {
	/// <summary>
	/// This is static, so it outlives scene loads. Start clears it each time this object starts.
	/// </summary>
	public static bool detect_again;
	void Start () {

		detect_again = false;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Back(){
		SceneManager.LoadScene ("ModesScene");
	}
}

using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoad : MonoBehaviour
{
    /// <summary>
    /// Scene name set in the Inspector; it must also be listed in the build settings.
    /// </summary>
    public string LevelName;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Level2Load()
    {
            Application.LoadLevel(LevelName);
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

public class SpaceSceneChange : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Space on this screen loads the scene named Level1, which must be in the build settings.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene("Level1");
        }
    }
}

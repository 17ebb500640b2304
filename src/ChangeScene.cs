/*
 * This loads the scene named in level once the Scientist and the Robot are inside this trigger at
 * the same time. Each one is tracked by a flag that is set on enter and cleared on exit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    public bool scientistTrigger;
    public bool robotTrigger;

    public string level;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Because this is checked every frame, the load starts on the first frame after both have
        // entered.
        if(robotTrigger && scientistTrigger)
        {
            SceneManager.LoadScene(level);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.CompareTag("Scientist"))
        {
            scientistTrigger = true;
        }
        if(col.CompareTag("Robot"))
        {
            robotTrigger = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if(col.CompareTag("Scientist"))
        {
            scientistTrigger = false;
        }
        if(col.CompareTag("Robot"))
        {
            robotTrigger = false;
        }
    }

}

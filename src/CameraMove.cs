using UnityEngine;

public class CameraMove : MonoBehaviour
{

    private GameObject camTarget;
    // Start is called before the first frame update
    void Start()
    {
        camTarget = GameObject.FindGameObjectWithTag("CamTarget");
    }

    /// <summary>
    /// Snaps the main camera to camTarget when an object tagged Player enters this 3D trigger.
    /// </summary>
    void OnTriggerEnter(Collider other) 
    {
        if (other.tag =="Player") 
        {
            Camera.main.transform.position = camTarget.transform.position;
        }
    }
}

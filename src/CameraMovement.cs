using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    private Vector3 cameraOffset;
    private Transform PlayerTransform;

    // Start is called before the first frame update
    void Start()
    {
        PlayerTransform = GameObject.FindGameObjectWithTag("Player").transform;
        cameraOffset = PlayerTransform.position - this.transform.position; //offset of the player compared to the camera
    }

    // Update is called once per frame
    void Update()
    {
        // Centres the camera on the player in x and y while keeping its own z depth, so the scene
        // stays in view.
        this.transform.position = new Vector3(PlayerTransform.position.x, PlayerTransform.position.y, this.transform.position.z);
    }
}

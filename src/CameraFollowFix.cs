/*
 * This resizes its 2D box to suit the main camera's aspect ratio, then follows the Player while
 * clamping so the box stays inside the object named Boundary. AspectRatioBoxChange runs before
 * FollowPlayer each frame because the box size it sets feeds the clamp.
 */
using UnityEngine;

public class CameraFollowFix : MonoBehaviour
{
    private BoxCollider2D cameraBox;

    public Transform player;

    // Start is called before the first frame update
    void Start()
    {
        cameraBox = GetComponent<BoxCollider2D>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        AspectRatioBoxChange();
        FollowPlayer();
    }

    void AspectRatioBoxChange()
    {
        // An aspect outside the listed ranges, such as 1.4 to 1.5, keeps the previous size, while
        // 16:9 (about 1.78) picks 36 by 20.
        if(Camera.main.aspect >= 1.6f && Camera.main.aspect < 1.7f)
        {
            cameraBox.size = new Vector2(23f, 14.3f);
        }
        if(Camera.main.aspect >= 1.7f && Camera.main.aspect < 1.8f)
        {
            cameraBox.size = new Vector2(36f, 20f);
        }
        if(Camera.main.aspect >= 1.25f && Camera.main.aspect < 1.3f)
        {
            cameraBox.size = new Vector2(18f, 14.33f);
        }
        if(Camera.main.aspect >= 1.3f && Camera.main.aspect < 1.4f)
        {
            cameraBox.size = new Vector2(19.13f, 14.33f);
        }
        if(Camera.main.aspect >= 1.5f && Camera.main.aspect < 1.6f)
        {
            cameraBox.size = new Vector2(21.6f, 14.33f);
        }
    }

    void FollowPlayer()
    { 
        // GameObject.Find returns only active objects, so the camera stays where it is while no
        // active object is named Boundary.
        if(GameObject.Find("Boundary"))
        {
            transform.position = new Vector3(Mathf.Clamp(player.position.x,
                GameObject.Find("Boundary").GetComponent<BoxCollider2D>().bounds.min.x + (cameraBox.size.x/2f),
                GameObject.Find("Boundary").GetComponent<BoxCollider2D>().bounds.max.x - (cameraBox.size.x/2f)),
                Mathf.Clamp(player.position.y,
                GameObject.Find("Boundary").GetComponent<BoxCollider2D>().bounds.min.y + (cameraBox.size.y/2f),
                GameObject.Find("Boundary").GetComponent<BoxCollider2D>().bounds.max.y - (cameraBox.size.y/2f)),
                transform.position.z);
        }
    }


}

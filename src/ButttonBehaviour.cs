/*
 * When a Robot-tagged object hits this button from above, it destroys the door, shows the DoorOpen
 * sprite and swaps in the pressed sprite.
 */
using UnityEngine;

public class ButttonBehaviour : MonoBehaviour
{
    public GameObject Door;
    public bool pushed;
    public Sprite sprite1;
    public Sprite sprite2;
    SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        pushed = false;
        spriteRenderer = GetComponent<SpriteRenderer>();

        if(spriteRenderer.sprite == null)
            spriteRenderer.sprite = sprite1;
    }

    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "Robot")
        {
            Vector3 robotPosition = GameObject.FindGameObjectWithTag("Robot").transform.position;
            // This compares the first object tagged Robot in the scene, not col itself, and pushed
            // is never reset, so later Robot hits repeat the door step.
            if(robotPosition.y > gameObject.transform.position.y)
                pushed = true;
            if(pushed == true)
            {
                Destroy(Door);
                GameObject doorOpen = GameObject.FindGameObjectWithTag("DoorOpen");
                doorOpen.GetComponent<SpriteRenderer>().enabled = true;
                spriteRenderer.sprite = sprite2;
            }
        }
    }
}

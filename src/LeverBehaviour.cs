/*
 * Pressing E while a collider is inside the trigger pulls the lever. The pull destroys the door,
 * shows the DoorOpen sprite and the pulled lever sprite, and clears the shared sign flag.
 */
using UnityEngine;

public class LeverBehaviour : MonoBehaviour
{
    public GameObject Scientist;
    public Sprite sprite1;
    public Sprite sprite2;
    public GameObject Door;
    public bool switched;
    SpriteRenderer spriteRenderer;
    public bool triggerEntered;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        if(spriteRenderer.sprite == null)
            spriteRenderer.sprite = sprite1;
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.E) && triggerEntered)
            switched = true;
        // The pull's effects happen once per pull; the door stays gone and the open-door sprite
        // stays shown.
        if(switched == true)
        {
            ChangeTheDamnSprite();
            Destroy(Door);
            // Clearing this means the trigger must be entered again before E can cause another
            // pull.
            triggerEntered = false;
            // Resetting the static flag lets TextController destroy the shown hint and lets a sign
            // spawn new text.
            SignBehaviour.textStatus = false;
            GameObject doorOpen = GameObject.FindGameObjectWithTag("DoorOpen");
            doorOpen.GetComponent<SpriteRenderer>().enabled = true;
            spriteRenderer.sprite = sprite2;
            switched = false;
        }
    }

    void ChangeTheDamnSprite()
    {
        if(spriteRenderer.sprite == sprite1)
            spriteRenderer.sprite = sprite2;
    }

    void OnTriggerEnter(Collider col)
    {
        triggerEntered = true;
    }
    void OnTriggerExit(Collider other)
    {
        triggerEntered = false;
    }

}

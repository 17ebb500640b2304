using UnityEngine;

public class ChangeSpriteE : MonoBehaviour
{
    public Sprite sprite1;
    public Sprite sprite2;
    SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        if(spriteRenderer.sprite == null)
            spriteRenderer.sprite = sprite1;
    }

    // Update is called once per frame
    void Update()
    {
        // E toggles the sprite wherever the player is; the same key also works levers and the
        // robot's jump-pad mode.
        if(Input.GetKeyDown(KeyCode.E))
        {
            ChangeTheDamnSprite();
        }
    }

    void ChangeTheDamnSprite()
    {
        if(spriteRenderer.sprite == sprite1)
            spriteRenderer.sprite = sprite2;
        else
            spriteRenderer.sprite = sprite1;
    }
}

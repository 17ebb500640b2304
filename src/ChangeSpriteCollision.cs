using UnityEngine;

public class ChangeSpriteCollision : MonoBehaviour
{
    public Sprite sprite1;
    public Sprite sprite2;
    SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        // Keeps a sprite set in the editor and only falls back to sprite1 when none is set.
        if(spriteRenderer.sprite == null)
            spriteRenderer.sprite = sprite1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        // Any collision from any object flips the sprite; a sprite that is neither one becomes
        // sprite1.
        if(spriteRenderer.sprite == sprite1)
            spriteRenderer.sprite = sprite2;
        else
            spriteRenderer.sprite = sprite1;
    }
}

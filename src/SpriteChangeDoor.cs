/*
 * The object displays the sprite at index currentSprite. Start resets the index to 0, and each
 * physics step FixedUpdate shows index 1 or 2 or destroys the object at 3.
 */
using UnityEngine;

public class SpriteChangeDoor : MonoBehaviour
{
    public Sprite[] sprite;
    public int currentSprite;
    SpriteRenderer sr;
    // Start is called before the first frame update
    void Start()
    {
        currentSprite = 0;
        sr = GetComponent<SpriteRenderer>();
        sr.enabled = true;
        sr.sprite = sprite[currentSprite];
        
    }

    void FixedUpdate()
    {
        if(currentSprite == 1)
            sr.sprite = sprite[currentSprite];
        if(currentSprite == 2)
            sr.sprite = sprite[currentSprite]; 
        if(currentSprite ==3)
            Destroy(this.gameObject);
    }

}

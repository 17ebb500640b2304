/*
 * This counts how many MoveableBox-tagged objects overlap this 2D trigger, adding one on enter and
 * subtracting one on exit.
 */
using UnityEngine;

public class PressurePlateScript : MonoBehaviour
{
    public float counterPressure = 0;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag =="MoveableBox")
        {
            counterPressure = counterPressure + 1;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag =="MoveableBox")
        {
            counterPressure = counterPressure - 1;
        }
    }
}

/*
 * When a collider enters a sign's trigger, a hint is chosen from the sign's own tag and written
 * into the Text template. A copy of that template is then spawned above and to the left of the
 * sign. The static textStatus allows one hint at a time, and clearing it on exit lets
 * TextController destroy the spawned copy.
 */
using UnityEngine;

public class SignBehaviour : MonoBehaviour
{
    public Transform Text;
    public static bool textStatus = false;

    void OnTriggerEnter(Collider col)
    {
        if(textStatus == false)
        {
            if(gameObject.tag == ("1"))
                Text.GetComponent<TextMesh>().text = "Use space to jump";
            if(gameObject.tag == ("2"))
                Text.GetComponent<TextMesh>().text = "If you are the robot,\n press E to change into a jump pad";
            if(gameObject.tag == ("3"))
                Text.GetComponent<TextMesh>().text = "If you wanna switch characters, press Q";
            if(gameObject.tag == ("4"))
                Text.GetComponent<TextMesh>().text = "Only robots can activate buttons";
            if(gameObject.tag == ("5"))
                Text.GetComponent<TextMesh>().text = "Levers can be activated by humans";
            if(gameObject.tag == ("6"))
                Text.GetComponent<TextMesh>().text = "Never leave your friend behind";
            if(gameObject.tag == ("7"))
                Text.GetComponent<TextMesh>().text = "Use A and D to move around";
            if(gameObject.tag == "Switch")
                Text.GetComponent<TextMesh>().text = "press E";
            
            textStatus = true;
            
            // The offsets of -1.2 on x and +2 on y place the text, and z is forced to 0.
            Instantiate(Text, new Vector3(transform.position.x-1.2f, transform.position.y + 2f,0), Text.rotation);
        }
    }
    void OnTriggerExit(Collider col)
    {
        if(textStatus == true)
            textStatus = false;
    }
}

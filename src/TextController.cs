using UnityEngine;

public class TextController : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // Removes this hint text once the shared sign flag is cleared.
        if(SignBehaviour.textStatus == false)
            Destroy(this.gameObject);
    }
}

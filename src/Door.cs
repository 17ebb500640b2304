/*
 * When a Player-tagged object collides with this door in 2D, the object named Player is teleported
 * to target.
 */
using UnityEngine;

public class Door : MonoBehaviour
{

    public GameObject target;
    private Transform playerT;

    // Start is called before the first frame update
    void Start()
    {
        // This is found by name, so the teleported object can differ from the colliding one.
        GameObject player = GameObject.Find("Player");
        playerT = player.GetComponent<Transform>();
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            playerT.transform.position = target.transform.position;
        }
    }
}

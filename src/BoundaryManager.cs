/*
 * Every frame, shows the boundary object while the tagged Player stands strictly inside this
 * object's 2D box and hides it otherwise.
 */
using UnityEngine;

public class BoundaryManager : MonoBehaviour
{
    private BoxCollider2D managerBox;
    private Transform player;

    public GameObject boundary;

    void Start()
    {
        managerBox = GetComponent<BoxCollider2D>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }

    void Update()
    {
        ManageBoundary();
    }

    void ManageBoundary()
    {
        // The comparisons are strict and use x and y only, so a player exactly on an edge counts
        // as outside.
        if(managerBox.bounds.min.x < player.position.x && player.position.x < managerBox.bounds.max.x && managerBox.bounds.min.y < player.position.y && player.position.y < managerBox.bounds.max.y)
        {
            boundary.SetActive(true);
        }
        else
        {
            boundary.SetActive(false);
        }
    }
}

/*
 * When a Player-tagged object touches this in 2D, each object tagged Bones is replaced by a
 * MeleeEnemy and a ParticleParent effect, both loaded from Resources and placed at the same
 * position.
 */
using UnityEngine;

public class SpawnTrigger : MonoBehaviour
{
    GameObject[] bones;
    private GameObject enemy;
    private GameObject particle;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            GetBones(enemy);
        }

    }

    void GetBones(GameObject enemy)
    {
        particle = Resources.Load("ParticleParent") as GameObject;
        // This assigns the parameter, not the field, so the private enemy field is never set.
        enemy = Resources.Load("MeleeEnemy" ) as GameObject;
        bones = GameObject.FindGameObjectsWithTag("Bones");
        foreach(GameObject bone in bones)
        {
            Instantiate(enemy, bone.transform.position, Quaternion.identity);
            Instantiate(particle, bone.transform.position, Quaternion.identity);
            Destroy(bone);
        }
    }
}

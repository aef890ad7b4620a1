/*
 * Drives an NPC rocket. Every frame it casts a ray forward, and when the hit renderer is the
 * player's body it damages the player, spawns an explosion and removes itself.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class NPC_RPGDamage : MonoBehaviour
{
    RaycastHitRenderer hitInfo;
    public LayerMask objectLayer;
    public GameObject explosion;
    public float Damage;
    public float maximumRaycastDistance;

    void Start()
    {

    }

    void Update()
    {
        bool hit = SuperRaycast.Raycast(new Ray(transform.position, transform.forward), out hitInfo, maximumRaycastDistance, objectLayer);

        if (hit)
        {
            Debug.Log(hitInfo.renderer.name + "      " + hitInfo.time);

            // Matching is by renderer name, so hits on anything else on objectLayer are only
            // logged.
            if (hitInfo.renderer.name=="First Person Body")
            {
                GameObject.Find("FPS Player").GetComponent<FPSPlayer>().ApplyDamage(Damage, hitInfo.gameObject.transform, false);
                GameObject explosionClone = Instantiate(explosion, transform.position, Quaternion.identity);
                Destroy(gameObject);
                Destroy(explosionClone, 2.0f);

                print("true"); 
            }
        }
    }
}

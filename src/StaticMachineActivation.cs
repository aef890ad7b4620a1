using UnityEngine;
using HWRWeaponSystem;

/// <summary>
/// Stationary gun that fires and aims only while a player is inside attack range with nothing
/// between.
/// </summary>
public class StaticMachineActivation : MonoBehaviour
{

    private Transform target;
    public WeaponLauncher WPLauncher;
    public AILook EnemyAILook;
    public float attackRange = 30f;
    private RaycastHit hit;

    private void Start()
    {
        // Only the first object tagged Player is found, once at start; a player spawned later is
        // never picked up.
        if (target == null)
        {
            if (GameObject.FindGameObjectWithTag("Player"))
            {
                target = GameObject.FindGameObjectWithTag("Player").transform;
            }
        }

        // Aim distance follows attack range so the look and firing ranges agree.
        EnemyAILook.Distance = attackRange;
        if (GetComponent<Animation>() != null)
        {
            GetComponent<Animation>().enabled = false;
        }
     
    }

    // Update is called once per frame
    void Update()
    {
        // With no player found at start there is nothing to aim at.
        if (target != null)
            CanSeeTarget();
    }

    // Linecasts to see if the enemy can still see its prey
    void CanSeeTarget()
    {
        // A player out of range turns the gun off, as a blocked sight line does.
        bool inRange = Vector3.Distance(transform.position, target.position) < attackRange;
        if (!inRange || Physics.Linecast(transform.position, target.position, out hit))
        {
            // The linecast reports the first collider between gun and player; only a Player tag
            // there, within range, means clear sight.
            if (inRange && hit.collider.tag == "Player")
            {
                WPLauncher.enabled = true;
                EnemyAILook.enabled = true;
                if (GetComponent<Animation>() != null)
                {
                    GetComponent<Animation>().enabled = true;
                }

            }
            else
            {
                WPLauncher.enabled = false;
                EnemyAILook.enabled = false;
                if (GetComponent<Animation>() != null)
                {
                    GetComponent<Animation>().enabled = false;
                }
            }

          
        }
    }
}

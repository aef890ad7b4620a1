/*
 * Fires an AI rocket launcher's WeaponController at the nearest tagged object. A LaunchRPG call
 * with no target only searches and picks a weapon slot, and later calls fire that slot.
 */
using HWRWeaponSystem;
using UnityEngine;

public class AIRPGLauncher : MonoBehaviour {
    WeaponController weapon;
    int indexWeapon;
    GameObject target;
    /// <summary>
    /// Search radius, and a candidate must be strictly closer than this.
    /// </summary>
    public float Distance = 1000;
    public string[] TargetTag = { "Enemy" };

	// Use this for initialization
	void Start () {
        weapon = GetComponent<WeaponController>();
    }

    public void LaunchRPG()
    {
        if (target)
        {
            if (weapon)
            {
                weapon.LaunchWeapon(indexWeapon);
            }
        
        } else {
            // Running minimum: each closer object replaces the target, so after the loops the
            // target is the nearest one across all tags.
            float tempDistance = Distance;
            for (int i = 0; i < TargetTag.Length; i++)
            {
                if (GameObject.FindGameObjectsWithTag(TargetTag[i]).Length > 0)
                {
                    GameObject[] targets = GameObject.FindGameObjectsWithTag(TargetTag[i]);
                    for (int j = 0; j < targets.Length; j++)
                    {
                        float targetDistance = Vector3.Distance(targets[j].transform.position, transform.position);
                        if (tempDistance > targetDistance)
                        {
                            tempDistance = targetDistance;
                            target = targets[j];
                            if (weapon)
                            {
                                // A new random slot is drawn for each closer object, so the last
                                // draw is the one used.
                                indexWeapon = Random.Range(0, weapon.WeaponLists.Length);
                            }
                        }
                    }
                }
            }            
        }
         
    }
	
}

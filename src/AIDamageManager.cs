/*
 * Tracks an enemy machine's health, shrinks its UI bar in step with each hit, and turns it into a
 * wreck once health reaches zero. Damage arrives through VarientObjectDamage, and Start must run
 * first so that totalHealth holds the full health each hit is scaled against. On destruction the
 * machine is blackened, its turret's aiming and firing components are switched off, 200 cash is
 * added to GamePlayUI.TotalCashReward and GameLogic is told a "Humvee" was destroyed. Machines
 * carrying an AWSPatrol component also lose navigation and tire spin, while the others keep their
 * explosion longer.
 */
using HWRWeaponSystem;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityStandardAssets.Cameras;
using UnityEngine.Events;
using Worq;
using UnityEngine.AI;

public class AIDamageManager : MonoBehaviour
{

    public Image HealthImage;
    public float HealthPower;
    float totalHealth;
    public GameObject ExplosionEffect;
    public GameObject WarMachineObject;
    public GameObject CannonObject;
    public GameObject Turret;
    public spin[] spinTireScripts;

    void Start()
    {
        totalHealth = HealthPower;
    }

    public void VarientObjectDamage(float damage)
    {
        // A wreck takes no more hits, so its reward and report come once.
        if (HealthPower <= 0f) return;
        HealthPower -= damage;

        // The bar drops by this hit's share of full health. For example, a total of 200 and damage
        // of 50 lowers fillAmount by 0.25, and Image keeps fillAmount within 0 to 1.
        HealthImage.fillAmount -= damage / totalHealth;

        print("Machine UI Health Status " + HealthImage.fillAmount);
        print("Machine Health Status " + HealthPower);

        // Reached on the hit that takes health to zero or below, and only once because of the
        // guard above.
        if (HealthPower <= 0f)
        {
            ExplosionEffect.SetActive(true);

            if (CannonObject!=null)
            {
                Destroy(CannonObject, 0.5f);
            }

            WarMachineObject.GetComponent<MeshRenderer>().material.color = Color.black;
            
            // AWSPatrol marks a moving machine, which also needs its navigation agent and tire
            // spinning stopped.
            if (WarMachineObject.GetComponent<AWSPatrol>() != null)
            {
                WarMachineObject.GetComponent<AWSPatrol>().enabled = false;
                WarMachineObject.GetComponent<NavMeshAgent>().enabled = false;
                Destroy(ExplosionEffect, 4.0f);
                GamePlayUI.TotalCashReward += 200f;

                if (WarMachineObject.GetComponent<StaticMachineActivation>() != null)
                {
                    WarMachineObject.GetComponent<StaticMachineActivation>().enabled = false;
                }
                
                Turret.GetComponent<AILook>().enabled = false;
                Turret.GetComponent<WeaponController>().enabled = false;
                Turret.GetComponent<MeshRenderer>().material.color = Color.black;

                Destroy(WarMachineObject.GetComponent<BinnacleTrackedObjectScript>());
                
                MeshRenderer[] turretRenderers = Turret.GetComponentsInChildren<MeshRenderer>();
                foreach (var turretRenderer in turretRenderers)
                {
                    turretRenderer.material.color = Color.black;
                }

                foreach (var item in spinTireScripts)
                {
                    item.enabled = false;
                }
            }
            else
            {
                if (WarMachineObject.GetComponent<StaticMachineActivation>() != null)
                {
                    WarMachineObject.GetComponent<StaticMachineActivation>().enabled = false;
                }

                Destroy(WarMachineObject.GetComponent<BinnacleTrackedObjectScript>());
                GamePlayUI.TotalCashReward += 200f;

                Turret.GetComponent<AILook>().enabled = false;
                Turret.GetComponent<WeaponController>().enabled = false;
                Turret.GetComponent<MeshRenderer>().material.color = Color.black;

                MeshRenderer[] turretRenderers = Turret.GetComponentsInChildren<MeshRenderer>();
                foreach (var turretRenderer in turretRenderers)
                {
                    turretRenderer.material.color = Color.black;
                }

                // A machine without AWSPatrol keeps its explosion for ten seconds instead of four.
                Destroy(ExplosionEffect, 10.0f);
            }

            GetComponent<AudioSource>().enabled = true;
            // Clearing the tag keeps tag searches, such as the one in AIRPGLauncher, from finding
            // the wreck.
            gameObject.tag = "Untagged";

            // Both kinds of machine report as "Humvee".
            GameLogic.Instance.LevelLogic("Humvee");

        }

    }
}

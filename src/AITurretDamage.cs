/*
 * Tracks a turret's health and bar the same way as AIDamageManager. When health reaches zero it
 * pays 75 cash, removes the turret entirely and reports "MachineGun" to GameLogic.
 */
using HWRWeaponSystem;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityStandardAssets.Cameras;
using UnityEngine.Events;
using Worq;
using UnityEngine.AI;

public class AITurretDamage : MonoBehaviour
{
    public Image HealthImage;
    public float HealthPower;
    float totalHealth;
    public GameObject ExplosionEffect;
    public GameObject Turret;

    void Start()
    {
        totalHealth = HealthPower;
    }

    public void MachineGunDamage(float damage)
    {
        // A destroyed turret takes no more hits, so its reward and report come once.
        if (HealthPower <= 0f) return;
        HealthPower -= damage;

        HealthImage.fillAmount -= damage / totalHealth;

        print("Machine UI Health Status " + HealthImage.fillAmount);
        print("Machine Health Status " + HealthPower);

        if (HealthPower<=0f)
        {
            ExplosionEffect.SetActive(true);
            GamePlayUI.TotalCashReward += 75f;
          
            // Detaching first keeps the explosion from being destroyed along with Turret if it
            // sits under it, so it can play for two seconds.
            ExplosionEffect.transform.parent = null;

            Destroy(Turret);
            Destroy(ExplosionEffect, 2.0f);

            GameLogic.Instance.LevelLogic("MachineGun");
        }
        
    }
}

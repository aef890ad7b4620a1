/*
 * Lowers an NPC's health and its bar by each hit's share of the starting health, and nothing
 * reacts when health runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class NPCHealthBarDamage : MonoBehaviour
{

    public Image HealthImage;
    public float HealthPower;
    float totalHealth;

    void Start()
    {
        totalHealth = HealthPower;

        print("NPC Health Status " + HealthImage.fillAmount);
    }

    public void NPCHealthDamage(float damage)
    {
        HealthPower -= damage;

        HealthImage.fillAmount -= damage / totalHealth;

    }
}

// Stand-ins for the first-person controller package: the player, its input, aiming, camera look,
// weapon sway and the NPC AI, with the members the game's scripts touch.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
    public float maximumHitPoints = 100f;

    public void ApplyDamage(float damage, Transform attacker = null, bool isMeleeAttack = false)
    {
        hitPoints -= damage;
        Debug.Log("[player] takes " + damage + " damage, hit points " + hitPoints);
    }
}

public class InputControl : MonoBehaviour { }

public class Ironsights : MonoBehaviour { }

public class SmoothMouseLook : MonoBehaviour { }

public class GunSway : MonoBehaviour { }

/// <summary>An NPC's AI; while enabled the NPC follows the player.</summary>
public class AI : MonoBehaviour { }

// What each level holds besides the HUD: its objectives with their English and French messages,
// and the targets, zones and enemies the scripts look up. The layout is the example's choice:
// 1.2 sabotage, 1.3 bombs at electric sources, 1.4 guards and a timer, 1.5 guards and a cutscene,
// 1.6 escort, 1.7 rescue, 1.8 civilians; every other level is the combat layout.
using System.Linq;
using HWRWeaponSystem;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Worq;

public static partial class Scenes
{
    /// <summary>
    /// Each listed case builds its extras and returns at once. Level 1 and every number not listed
    /// fall through to the combat layout. The result has three rows: names, English messages and
    /// French messages.
    /// </summary>
    static string[][] World(int number)
    {
        switch (number)
        {
            case 2:
                // Bombs lie at x 3 and 6 with z 5. The spots built next, through Zone, sit at the
                // same x but at z 8.
                for (int i = 1; i <= 2; i++) Place(Make("RemoteBomb"), i * 3, 0, 5);
                for (int i = 1; i <= 2; i++) Bomb("BombSpot" + i, "RemoteBombContainer", i * 3);
                Place(Make("Documents"), -3, 0, 5);
                Zone("MoneyCollection", null, -6);
                Make("MessageCanvas").AddComponent<Canvas>().enabled = false;
                DestroySecurityCamera camera = Place(Make("SecurityCamera", null, true, "SecurityCamera"), 0, 4, 12).AddComponent<DestroySecurityCamera>();
                // The camera's object field points back at its own object.
                camera.SecurityCameraObject = camera.gameObject;
                camera.health = 50;
                GameObject satellite = Place(Make("Satellite", null, true, "Satellite"), 10, 2, 15);
                // The dish's sound and collider start disabled.
                satellite.AddComponent<AudioSource>().enabled = false;
                satellite.AddComponent<BoxCollider>().enabled = false;
                ObjectDamage dish = satellite.AddComponent<ObjectDamage>();
                dish.HealthPower = 300;
                dish.HealthBarCanvas = Make("SatelliteHealthBar", satellite);
                dish.HealthImage = MakeImage("SatelliteHealth", dish.HealthBarCanvas);
                dish.ExplosionEffect = Make("SatelliteExplosion", satellite, false);
                // Both the dish object and its child renderer are listed.
                dish.MeshRenderObject = new[] { satellite.AddComponent<MeshRenderer>(), Make("SatelliteDish", satellite).AddComponent<MeshRenderer>() };
                // Six objectives; their order is the order GameLogic and the panel use.
                return Objectives("RemoteBomb|Collect the remote bombs.|Récupérez les bombes.", "BombPlaced|Plant the bombs.|Posez les bombes.",
                    "Documents|Find the secret documents.|Trouvez les documents secrets.", "MoneyCollection|Collect the money.|Récupérez l'argent.",
                    "SecurityCamera|Destroy the security camera.|Détruisez la caméra.", "Satellite|Destroy the satellite dish.|Détruisez l'antenne.");
            case 3:
                for (int i = 1; i <= 3; i++) Place(Make("RemoteBomb"), i * 3, 0, 5);
                // Three spots tagged ElectricSource, at x 3, 6 and 9.
                for (int i = 1; i <= 3; i++) Bomb("ElectricSource" + i, "ElectricSource", i * 3);
                return Objectives("RemoteBomb|Collect the remote bombs.|Récupérez les bombes.", "BombPlaced|Blow up the power supply.|Faites sauter le générateur.");
            case 4:
                Npc("BadNPC1", "BadNPC", -5);
                Npc("Mafia1", "Mafia", 0);
                TimerTick timer = Make("Timer").AddComponent<TimerTick>();
                // The countdown is set to 60.
                timer.timer = 60;
                timer.timerText = MakeText("TimerText", timer.gameObject);
                return Objectives("BadNPC|Clear the guards.|Éliminez les gardes.", "Mafia|Take out the mafia boss before time runs out.|Éliminez le parrain à temps.");
            case 5:
                Npc("BadNPC1", "BadNPC", -5);
                Npc("Boss", "BossNPC", 0);
                Make("Cutscene").AddComponent<UICutscene>();
                Make("CutsceneObjects");
                return Objectives("BadNPC|Clear the guards.|Éliminez les gardes.", "BossNPC|Kill the boss.|Tuez le chef.");
            case 6:
                Npc("BadNPC1", "BadNPC", 0);
                // The survivor's AI starts disabled.
                GameObject survivor = Place(Make("Survivor", null, true, "Survivor"), 5, 1, 20);
                survivor.AddComponent<AI>().enabled = false;
                survivor.AddComponent<NavMeshAgent>();
                survivor.AddComponent<BoxCollider>();
                // Four untagged trigger zones, all at x 0.
                foreach (string zone in new[] { "CivilianCollider", "Block2", "ExitLevel1", "CivilianStop" }) Zone(zone, null, 0);
                Make("WireFenceDoor").AddComponent<Animator>().enabled = false;
                return Objectives("BadNPC|Clear the guards.|Éliminez les gardes.", "FindSurvivor|Find the survivor.|Trouvez le survivant.",
                    "Block2|Clear the second block.|Nettoyez le second bloc.", "Destination|Bring the survivor to the exit.|Conduisez le survivant à la sortie.");
            case 7:
                Npc("BadNPC1", "BadNPC", 0);
                Zone("FreeCivilian", null, 0);
                Make("LeftlDoor").AddComponent<Animator>().enabled = false;
                Make("RightDoor").AddComponent<Animator>().enabled = false;
                // Two civilians share the CivilianPeople tag, with AI disabled.
                for (int i = 1; i <= 2; i++) Make("CivilianPeople" + i, null, true, "CivilianPeople").AddComponent<AI>().enabled = false;
                return Objectives("BadNPC|Clear the guards.|Éliminez les gardes.", "FreeCivilian|Free the civilians.|Libérez les civils.");
            case 8:
                // Zone returns its object, so each person is a child of its zone: Civilian1 at x 4
                // and Civilian2 at x 8.
                for (int i = 1; i <= 2; i++) Make("Civilian" + i + "Person", Zone("Civilian" + i, "Civilian", i * 4)).AddComponent<AI>().enabled = false;
                Zone("CivilianCollider1", null, 0);
                for (int i = 1; i <= 2; i++) Make("Hostage" + i, null, true, "Survivor").AddComponent<AI>().enabled = false;
                return Objectives("Civilian|Free the civilians.|Libérez les civils.", "CivilansSaved|Lead the hostages out.|Faites sortir les otages.");
        }
        // Guards stand at x -5 and x 5.
        for (int i = 1; i <= 2; i++) Npc("BadNPC" + i, "BadNPC", i * 10 - 15);
        GameObject post = Place(Make("MachineGunPost"), 0, 1, -20);
        AITurretDamage gun = post.AddComponent<AITurretDamage>();
        gun.HealthPower = 200;
        gun.HealthImage = MakeImage("MachineGunHealth", post);
        // The turret carries the MachineGun tag that the allied launcher targets.
        gun.Turret = Make("MachineGunTurret", post, true, "MachineGun");
        gun.ExplosionEffect = Make("MachineGunExplosion", gun.Turret, false);
        Machine("Humvee", new Vector3(-20, 0, 20), true);
        Machine("StaticMachine", new Vector3(20, 1, 0), false);
        GameObject rpg = Place(Make("EnemyRPG", null, true, "NPC_RPG"), 0, 1, 50);
        rpg.AddComponent<WeaponController>().WeaponLists = new[] { Make("RPG", rpg).AddComponent<WeaponLauncher>(), Make("RocketPod", rpg).AddComponent<WeaponLauncher>() };
        // The enemy launcher's only target tag is Player.
        rpg.AddComponent<AIRPGLauncher>().TargetTag = new[] { "Player" };
        GameObject ally = Place(Make("AllyRPG"), 0, 1, -30);
        ally.AddComponent<WeaponController>().WeaponLists = new[] { Make("AllyLauncher", ally).AddComponent<WeaponLauncher>() };
        // The ally aims at the MachineGun and Humvee tags, which the turret and both machines
        // carry.
        ally.AddComponent<AIRPGLauncher>().TargetTag = new[] { "MachineGun", "Humvee" };
        GameObject rocket = Place(Make("Rocket"), 0, 1, 30);
        // At z 30, a 180 degree turn about Y points the rocket down -z, toward the player's start
        // at the origin.
        rocket.transform.rotation = Quaternion.Euler(0, 180, 0);
        NPC_RPGDamage warhead = rocket.AddComponent<NPC_RPGDamage>();
        warhead.Damage = 50;
        warhead.maximumRaycastDistance = 5;
        // ~0 sets every bit, so the raycast mask covers all layers.
        warhead.objectLayer = ~0;
        warhead.explosion = EngineLoop.Prefab("RocketExplosion");
        Place(Make("Crate"), 5, 1, 0).AddComponent<MeshRenderer>();
        Place(Make("Wall"), 0, 1, -50).AddComponent<BoxCollider>().size = new Vector3(1, 3, 3);
        return Objectives("BadNPC|Eliminate the armed guards.|Éliminez les gardes armés.", "MachineGun|Destroy the machine-gun post.|Détruisez la mitrailleuse.",
            "Humvee|Destroy the armoured vehicles.|Détruisez les blindés.");
    }

    /// <summary>Objective names with their English and French messages, from "Name|English|French".</summary>
    static string[][] Objectives(params string[] entries)
    {
        // Each entry is split on '|' and column part is kept. ("A|a|x", "B|b|y") gives [[A, B],
        // [a, b], [x, y]]. An entry with fewer than three parts throws.
        return Enumerable.Range(0, 3).Select(part => entries.Select(e => e.Split('|')[part]).ToArray()).ToArray();
    }

    static GameObject Place(GameObject target, float x, float y, float z)
    {
        target.transform.position = new Vector3(x, y, z);
        return target;
    }

    static void Npc(string name, string tag, float x)
    {
        // NPCs stand at (x, 1, 10) with 100 health and carry the tag their objective names.
        NPCHealthBarDamage bar = Place(Make(name, null, true, tag), x, 1, 10).AddComponent<NPCHealthBarDamage>();
        bar.HealthPower = 100;
        bar.HealthImage = MakeImage(name + "Health", bar.gameObject);
    }

    /// <summary>A trigger zone whose name and tag decide what entering it does.</summary>
    static GameObject Zone(string name, string tag, float x)
    {
        // Zones sit at (x, 1, 8) with a trigger collider, and entering one goes through
        // TriggerDetection.
        GameObject zone = Place(Make(name, null, true, tag), x, 1, 8);
        zone.AddComponent<BoxCollider>().isTrigger = true;
        zone.AddComponent<TriggerDetection>();
        return zone;
    }

    /// <summary>A spot that takes a carried bomb: hidden bomb props and a silent ticking sound.</summary>
    static void Bomb(string name, string tag, float x)
    {
        GameObject spot = Zone(name, tag, x);
        spot.AddComponent<MeshRenderer>().enabled = false;
        // The ticking sound is a child named after the spot and starts disabled.
        Make(name + "Bomb", spot).AddComponent<AudioSource>().enabled = false;
    }

    /// <summary>A patrolling vehicle with spinning tyres, or a static machine gun that wakes on sight.</summary>
    static void Machine(string name, Vector3 position, bool patrols)
    {
        // Both kinds of machine carry the Humvee tag, so the allied launcher targets them.
        GameObject machine = Place(Make(name, null, true, "Humvee"), position.x, position.y, position.z);
        machine.AddComponent<MeshRenderer>();
        machine.AddComponent<AudioSource>().enabled = false;
        machine.AddComponent<BinnacleTrackedObjectScript>();
        AIDamageManager damage = machine.AddComponent<AIDamageManager>();
        damage.HealthPower = 400;
        damage.HealthImage = MakeImage(name + "Health", machine);
        damage.WarMachineObject = machine;
        damage.ExplosionEffect = Make(name + "Explosion", machine, false);
        damage.CannonObject = Make(name + "Cannon", machine);
        damage.Turret = Make(name + "Turret", machine);
        damage.Turret.AddComponent<MeshRenderer>();
        AILook look = damage.Turret.AddComponent<AILook>();
        damage.Turret.AddComponent<WeaponController>();
        Make(name + "Barrel", damage.Turret).AddComponent<MeshRenderer>();
        // Static machines keep this empty tyre array; only patrolling ones replace it.
        damage.spinTireScripts = new spin[0];
        if (patrols)
        {
            machine.AddComponent<AWSPatrol>();
            machine.AddComponent<NavMeshAgent>();
            // Patrolling machines get four spinning tyres, Tyre1 to Tyre4.
            damage.spinTireScripts = Enumerable.Range(1, 4).Select(i => Make(name + "Tyre" + i, machine).AddComponent<spin>()).ToArray();
            return;
        }
        StaticMachineActivation activation = machine.AddComponent<StaticMachineActivation>();
        activation.WPLauncher = damage.Turret.AddComponent<WeaponLauncher>();
        activation.WPLauncher.enabled = false;
        activation.EnemyAILook = look;
        // The static machine's launcher and look start disabled and are held by
        // StaticMachineActivation.
        look.enabled = false;
        machine.AddComponent<Animation>();
    }
}

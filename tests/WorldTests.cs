/*
 * Scenario tests that drive the example host through the Play helper and check the text it prints
 * after typed commands such as wait, call, enter, move, set and show. Each new Play loads the
 * engine, game and host into a new load context with its own data folder, so statics like the cash
 * reward start from scratch and several Plays inside one test share nothing. Every Run returns
 * only what was printed since the previous Run on that Play, so the order of Run calls decides
 * which frames each assertion sees. Plain Run also fails the test as soon as an exception line is
 * printed.
 */
using Xunit;

/// <summary>
/// The tests run one after another because the assembly turns off test parallelization; this
/// matters because each Play sets the process-wide GAME_DATA_PATH variable when it is built.
/// </summary>
public class WorldTests
{
    [Fact]
    public void Job27_ObjectivesCountDownThenClearAndMoveOn()
    {
        Play play = new Play("Level1.1");
        Assert.Contains("ObjectiveText (Text): enabled \"Eliminate the armed guards.\"", play.Run("wait 0.1"));
        // One BadNPC call leaves the objective open and the second clears it, so the clear text
        // appears only on the second call.
        Assert.DoesNotContain("ObjectiveClearText", play.Run("call GameLogic LevelLogic BadNPC"));
        Assert.Contains("ObjectiveClearText (Text): enabled \" Eliminate the armed guards.\"", play.Run("call GameLogic LevelLogic BadNPC"));
        // The next objective shows up between 7.9 and 8.1 seconds after the clear text, because
        // nothing is printed in the first 7.9 seconds and it appears within the next 0.2.
        Assert.DoesNotContain("ObjectiveText", play.Run("wait 7.9"));
        Assert.Contains("ObjectiveText (Text): enabled \" Destroy the machine-gun post.\"", play.Run("wait 0.2"));

        Play french = new Play("Level1.1");
        // The language key is set before the first wait, so the very first objective text this run
        // prints is already the French one.
        french.Call("UnityEngine.PlayerPrefs", "SetString", "I2 Language", "French");
        Assert.Contains("ObjectiveText (Text): enabled \"Éliminez les gardes armés.\"", french.Run("wait 0.1"));

        // A guard prefab that a spawner would reference is loaded with the level but is no target.
        Play spawner = new Play("Level1.1");
        // The prefab is found through the engine loop and tagged BadNPC by hand; since two calls
        // still clear the objective, as in the plain run, the prefab is not counted as a third
        // guard.
        object prefab = spawner.Call("UnityEngine.EngineLoop", "Prefab", "GuardPrefab");
        prefab.GetType().GetField("tag").SetValue(prefab, "BadNPC");
        Assert.Contains("ObjectiveClearText (Text): enabled \" Eliminate the armed guards.\"", spawner.Run("wait 0.1", "call GameLogic LevelLogic BadNPC", "call GameLogic LevelLogic BadNPC"));

        Play single = new Play("Level1.4");
        // In Level1.4 a single Mafia call is enough to clear, and the next objective appears
        // within the 7.2 seconds that follow.
        single.Run("wait 0.1", "call GameLogic LevelLogic Mafia");
        Assert.Contains("ObjectiveText (Text): enabled \" Clear the guards.\"", single.Run("wait 7.2"));
    }

    [Fact]
    public void Job28_PlainLevelClearsOnlyWhenEveryObjectiveIsDone()
    {
        Play play = new Play("Level1.1");
        // Both guards and the machine gun are done first, so the Humvee objective is the only one
        // still open.
        play.Run("wait 0.1", "call GameLogic LevelLogic BadNPC", "call GameLogic LevelLogic BadNPC", "call GameLogic LevelLogic MachineGun");
        // One Humvee call is not enough; only the second finishes that objective and sets
        // isNextLevel.
        Assert.DoesNotContain("isNextLevel=True", play.Run("call GameLogic LevelLogic Humvee"));
        Assert.Contains("isNextLevel=True", play.Run("call GameLogic LevelLogic Humvee"));
    }

    [Fact]
    public void Job28_SurvivorAndFreedCiviliansDecideTheirLevels()
    {
        Play escort = new Play("Level1.6");
        // If the Survivor reaches the exit before the player has found it in CivilianCollider, the
        // level does not end.
        Assert.DoesNotContain("isNextLevel=True", escort.Run("wait 0.1", "call GameLogic LevelLogic BadNPC", "enter ExitLevel1 Survivor"));
        // The same exit entry ends the level once the player has passed through CivilianCollider
        // first.
        Assert.Contains("isNextLevel=True", escort.Run("enter CivilianCollider \"FPS Player\"", "enter ExitLevel1 Survivor"));

        Play rescue = new Play("Level1.7");
        Assert.DoesNotContain("isNextLevel=True", rescue.Run("wait 0.1", "call GameLogic LevelLogic BadNPC"));
        // A single FreeCivilian entry after the guard both ends the level and opens the door and
        // wakes the civilians, all in the same output.
        string printed = rescue.Run("enter FreeCivilian \"FPS Player\"");
        Assert.Contains("isNextLevel=True", printed);
        Assert.Contains("LeftlDoor (Animator): enabled", printed);
        Assert.Contains("CivilianPeople2 (AI): enabled", printed);

        Play civilians = new Play("Level1.8");
        // In Level1.8 entering CivilianCollider1 alone clears the level and enables the hostage.
        printed = civilians.Run("wait 0.1", "enter CivilianCollider1 \"FPS Player\"");
        Assert.Contains("isNextLevel=True", printed);
        Assert.Contains("Hostage1 (AI): enabled", printed);
    }

    [Fact]
    public void Job33_ObjectiveStatusMovesToTheNextAndManualShowsFiveSeconds()
    {
        Play play = new Play("Level1.1");
        play.Run("wait 0.1");
        // The status image turns on right away, and the panel moves to the next objective once 2.6
        // seconds have passed.
        Assert.Contains("Objective1Status (Image): enabled", play.Run("call GameLogic CurrentObjectiveStatus Objective1 Objective1Status"));
        string printed = play.Run("wait 2.6");
        Assert.Contains("ObjectivePanel/Objective1: inactive", printed);
        Assert.Contains("Objective2 (Text): enabled", printed);
        Assert.Contains("UserManual (Text): enabled", play.Run("call GameLogic ShowUserManualUI"));
        // The manual is visible for at most 5.1 seconds.
        Assert.Contains("UserManual (Text): disabled", play.Run("wait 5.1"));

        // The last objective makes the script look up "Objective4" and throw; the frame goes on.
        play.Run("call GameLogic CurrentObjectiveStatus Objective3 Objective3Status", "call GameLogic ShowUserManualUI");
        // RunAllowingExceptions lets the printed NullReferenceException through; the manual still
        // turns off in the same wait, which shows the frame keeps going after the throw.
        printed = play.RunAllowingExceptions("wait 5.1");
        Assert.Contains("[exception] NullReferenceException", printed);
        Assert.Contains("UserManual (Text): disabled", printed);
    }

    [Fact]
    public void Job34_TimerCountsDownThenEndsTheLevel()
    {
        Play play = new Play("Level1.4");
        // Worked timer: after 1 second it reads 00 : 59, after 51 seconds 00 : 09, and after 60.5
        // seconds the mission-clear object is active.
        Assert.Contains("TimerText (Text): enabled \" 00 : 59\"", play.Run("wait 1"));
        Assert.Contains("TimerText (Text): enabled \" 00 : 09\"", play.Run("wait 50"));
        Assert.Contains("MissionClear: active", play.Run("wait 9.5"));
    }

    [Fact]
    public void Job35_CutsceneHidesThenRestoresTheGame()
    {
        Play play = new Play("Level1.5");
        // The first frame of Level1.5 turns off the game cameras, weapon sway, iron sights and
        // navigation canvas for the cutscene.
        string printed = play.Run("wait 0.1");
        Assert.Contains("Main Camera (Camera): disabled", printed);
        Assert.Contains("FPS Weapons (GunSway): disabled", printed);
        Assert.Contains("FPS Player (Ironsights): disabled", printed);
        Assert.Contains("HUD Navigation Canvas (Canvas): disabled", printed);
        // After 15 seconds they come back, the cutscene objects go inactive and the objective
        // animation plays.
        printed = play.Run("wait 15");
        Assert.Contains("Weapon Camera (Camera): enabled", printed);
        Assert.Contains("CF2-Canvas (Canvas): enabled", printed);
        Assert.Contains("CutsceneObjects: inactive", printed);
        Assert.Contains("CurrentObjective plays ObjectiveAnim", printed);
    }

    [Fact]
    public void Job36_EscortZonesFollowTheSurvivor()
    {
        Play play = new Play("Level1.6");
        play.Run("wait 0.1");
        // Before the Survivor has been found, reaching the exit does not open the fence.
        Assert.DoesNotContain("WireFenceDoor", play.Run("enter ExitLevel1 Survivor"));
        string printed = play.Run("enter CivilianCollider \"FPS Player\"");
        Assert.Contains("Survivor (AI): enabled", printed);
        Assert.Contains("CivilianCollider: inactive", printed);
        Assert.Contains("isFindSurvivor=True", printed);
        // Entering Block2 hides the zone and clears the second-block objective; only after this
        // does the Survivor at the exit open the fence.
        printed = play.Run("enter Block2 \"FPS Player\"");
        Assert.Contains("Block2: inactive", printed);
        Assert.Contains("ObjectiveClearText (Text): enabled \" Clear the second block.\"", printed);
        Assert.Contains("WireFenceDoor (Animator): enabled", play.Run("enter ExitLevel1 Survivor"));
        // At CivilianStop the Survivor's agent is switched off.
        Assert.Contains("Survivor (NavMeshAgent): disabled", play.Run("enter CivilianStop Survivor"));
    }

    [Fact]
    public void Job36_BombsArePlacedOnlyWhenCarried()
    {
        Play play = new Play("Level1.3");
        play.Run("wait 0.1");
        // With no bombs carried, entering a source places nothing.
        Assert.DoesNotContain("TotalBombPlaced=1", play.Run("enter ElectricSource1 \"FPS Player\""));
        // Three bombs are set as collected and three RemoteBomb calls are made before any placing,
        // so every source has a bomb to place.
        play.Run("set GameLogic TotalBombCollect 3", "call GameLogic LevelLogic RemoteBomb", "call GameLogic LevelLogic RemoteBomb", "call GameLogic LevelLogic RemoteBomb");
        string printed = play.Run("enter ElectricSource1 \"FPS Player\"", "enter ElectricSource2 \"FPS Player\"");
        Assert.Contains("ElectricSource2/ElectricSource2Bomb (AudioSource): enabled", printed);
        // A source that has been used turns off its own trigger, so entering it again cannot place
        // a second bomb.
        Assert.Contains("ElectricSource2 (TriggerDetection): disabled", printed);
        Assert.DoesNotContain("isNextLevel=True", printed);
        // Only the third source ends the level.
        Assert.Contains("isNextLevel=True", play.Run("enter ElectricSource3 \"FPS Player\""));

        Play containers = new Play("Level1.2");
        containers.Run("wait 0.1", "set GameLogic TotalBombCollect 2");
        // With two bombs carried, the plant objective clears on the second spot and not on the
        // first.
        Assert.DoesNotContain("Plant the bombs", containers.Run("enter BombSpot1 \"FPS Player\""));
        Assert.Contains("ObjectiveClearText (Text): enabled \" Plant the bombs.\"", containers.Run("enter BombSpot2 \"FPS Player\""));
    }

    [Fact]
    public void Job36_MoneyAndCivilianZones()
    {
        Play play = new Play("Level1.2");
        play.Run("wait 0.1");
        // Entering the money zone shows the message canvas.
        Assert.Contains("MessageCanvas (Canvas): enabled", play.Run("enter MoneyCollection \"FPS Player\""));
        Play civilians = new Play("Level1.8");
        civilians.Run("wait 0.1");
        string printed = civilians.Run("enter Civilian1 \"FPS Player\"");
        Assert.Contains("Civilian1/Civilian1Person (AI): enabled", printed);
        Assert.Contains("Civilian1 (BoxCollider): disabled", printed);
        // The trailing newline makes the match end right after the status word of Civilian1
        // itself.
        Assert.Contains("Civilian1: active\n", printed);
    }

    [Fact]
    public void Job37_VehicleAndStaticMachineWreck()
    {
        Play play = new Play("Level1.1");
        play.Run("wait 0.1");
        // A 200-damage hit leaves the health bar at fill 0.5.
        Assert.Contains("HumveeHealth (Image): enabled fill 0.5", play.Run("call Humvee VarientObjectDamage 200"));
        // The second 200-damage hit wrecks the Humvee: the object stays active, the explosion
        // shows, the body and barrel go black, and patrol, navigation, tyre spin and turret all
        // stop.
        string printed = play.Run("call Humvee VarientObjectDamage 200");
        Assert.Contains("Humvee: active\n", printed);
        Assert.Contains("Humvee/HumveeExplosion: active", printed);
        Assert.Contains("Humvee (MeshRenderer): enabled color RGBA(0, 0, 0, 1)", printed);
        Assert.Contains("HumveeBarrel (MeshRenderer): enabled color RGBA(0, 0, 0, 1)", printed);
        Assert.Contains("Humvee (AWSPatrol): disabled", printed);
        Assert.Contains("Humvee (NavMeshAgent): disabled", printed);
        Assert.Contains("HumveeTyre4 (spin): disabled", printed);
        Assert.Contains("HumveeTurret (WeaponController): disabled", printed);
        // The cannon is removed within 0.6 seconds of the wreck.
        Assert.Contains("Humvee/HumveeCannon: destroyed", play.Run("wait 0.6"));
        printed = play.Run("call StaticMachine VarientObjectDamage 400");
        Assert.Contains("StaticMachine (StaticMachineActivation): disabled", printed);
        Assert.Contains("ObjectiveClearText (Text): enabled \" Destroy the armoured vehicles.\"", printed);
        // The total cash reward after both wrecks is 400.
        Assert.Equal(400f, play.Static("GamePlayUI", "TotalCashReward"));
        printed = play.Run("wait 3.5");
        Assert.Contains("HumveeExplosion: destroyed", printed);
        // After 3.5 seconds the Humvee explosion is gone but the StaticMachine one, which started
        // later, is not.
        Assert.DoesNotContain("StaticMachineExplosion: destroyed", printed);
        // The wreck, hit again after its explosion went, pays and reports nothing more.
        play.Run("call Humvee VarientObjectDamage 200");
        // The reward stays at 400 after the extra hit.
        Assert.Equal(400f, play.Static("GamePlayUI", "TotalCashReward"));
        // The StaticMachine explosion is gone within 6.6 more seconds.
        Assert.Contains("StaticMachineExplosion: destroyed", play.Run("wait 6.6"));
    }

    [Fact]
    public void Job38_MachineGunTurretGoesAndItsExplosionAfterTwoSeconds()
    {
        Play play = new Play("Level1.1");
        play.Run("wait 0.1");
        // A single 200-damage hit removes the turret, starts the explosion, clears the objective
        // and brings the reward to 75.
        string printed = play.Run("call MachineGunPost MachineGunDamage 200");
        Assert.Contains("MachineGunPost/MachineGunTurret: destroyed", printed);
        Assert.Contains("  MachineGunExplosion: active", printed);
        Assert.Contains("ObjectiveClearText (Text): enabled \" Destroy the machine-gun post.\"", printed);
        Assert.Equal(75f, play.Static("GamePlayUI", "TotalCashReward"));
        Assert.DoesNotContain("MachineGunExplosion: destroyed", play.Run("wait 1.9"));
        // The explosion goes between 1.9 and 2.1 seconds after the hit.
        Assert.Contains("MachineGunExplosion: destroyed", play.Run("wait 0.2"));
        play.Run("call MachineGunPost MachineGunDamage 200");
        // Hitting the wrecked post again leaves the reward at 75.
        Assert.Equal(75f, play.Static("GamePlayUI", "TotalCashReward"));
    }

    [Fact]
    public void Job39And40_SecurityCameraAndSatellite()
    {
        Play play = new Play("Level1.2");
        play.Run("wait 0.1");
        // The camera needs two 30-damage hits before it is destroyed and becomes the current
        // objective.
        Assert.DoesNotContain("SecurityCamera: destroyed", play.Run("call SecurityCamera SecurityCamera 30"));
        string printed = play.Run("call SecurityCamera SecurityCamera 30");
        Assert.Contains("SecurityCamera: destroyed", printed);
        Assert.Contains("currentObjectiveName=SecurityCamera", printed);
        // The satellite also goes in two hits, 150 each; the first leaves its bar at fill 0.5.
        Assert.Contains("SatelliteHealth (Image): enabled fill 0.5", play.Run("call Satellite MissionObjectDamage 150"));
        printed = play.Run("call Satellite MissionObjectDamage 150");
        Assert.Contains("Satellite (AudioSource): enabled", printed);
        Assert.Contains("Satellite/SatelliteExplosion: active", printed);
        Assert.Contains("SatelliteDish (MeshRenderer): enabled color RGBA(0, 0, 0, 1)", printed);
        Assert.Contains("Satellite: active\n", printed);
        Assert.Contains("SatelliteHealthBar: inactive", printed);
        Assert.Contains("currentObjectiveName=Satellite", printed);
    }

    [Fact]
    public void Job41_NpcHealthBarDropsByTheDamageShare()
    {
        Play play = new Play("Level1.1");
        play.Run("wait 0.1");
        Assert.Contains("BadNPC1Health (Image): enabled fill 0.75", play.Run("call BadNPC1 NPCHealthDamage 25"));
    }

    [Fact]
    public void Job42_LauncherFindsNearestThenFiresAndSearchesAgain()
    {
        Play play = new Play("Level1.1");
        play.Run("wait 0.1");
        // The first LaunchRPG call only picks the nearest target; the second fires.
        Assert.DoesNotContain("fires", play.Run("call EnemyRPG LaunchRPG"));
        Assert.Contains("ShotsFired=1", play.Run("call EnemyRPG LaunchRPG"));
        // Destroying the machine-gun post removes the ally's target, so its next call searches
        // again without firing and the call after that fires.
        play.Run("call AllyRPG LaunchRPG", "call AllyRPG LaunchRPG", "call MachineGunPost MachineGunDamage 200");
        Assert.DoesNotContain("fires", play.Run("call AllyRPG LaunchRPG"));
        Assert.Contains("ShotsFired=2", play.Run("call AllyRPG LaunchRPG"));

        Play far = new Play("Level1.1");
        // With Distance set to 10, neither launch call fires.
        far.Run("wait 0.1", "set EnemyRPG Distance 10");
        Assert.DoesNotContain("fires", far.Run("call EnemyRPG LaunchRPG", "call EnemyRPG LaunchRPG"));
    }

    [Fact]
    public void Job43_RocketHurtsOnlyThePlayersBody()
    {
        Play play = new Play("Level1.1");
        play.Run("wait 0.1");
        // A rocket moved to 5 1 4 hits the crate and does no harm to the player.
        string printed = play.Run("move Rocket 5 1 4", "wait 0.1");
        Assert.Contains("Crate", printed);
        Assert.DoesNotContain("hitPoints", printed);
        printed = play.Run("move Rocket 0 1 4", "wait 0.1");
        // At 0 1 4 it hits the player, who is left with 250 hit points, and the rocket is
        // destroyed while an explosion clone is spawned.
        Assert.Contains("hitPoints=250", printed);
        Assert.Contains("RocketExplosion(Clone): active", printed);
        Assert.Contains("Rocket: destroyed", printed);
        // The clone is destroyed within 2 seconds.
        Assert.Contains("RocketExplosion(Clone): destroyed", play.Run("wait 2"));
    }

    [Fact]
    public void Job44_StaticGunWakesOnlyWithAClearSightLine()
    {
        Play play = new Play("Level1.1");
        Assert.Contains("StaticMachineTurret (WeaponLauncher): enabled", play.Run("wait 0.1"));
        // The gun turns off with the wall at 10 1 0 and back on with the wall at 0 1 -50, so the
        // line of sight is checked on each frame.
        Assert.Contains("StaticMachineTurret (WeaponLauncher): disabled", play.Run("move Wall 10 1 0", "wait 0.1"));
        Assert.Contains("StaticMachineTurret (WeaponLauncher): enabled", play.Run("move Wall 0 1 -50", "wait 0.1"));
        // The gun also turns off when the player is moved to 0 1 100.
        Assert.Contains("StaticMachineTurret (WeaponLauncher): disabled", play.Run("move \"FPS Player\" 0 1 100", "wait 0.1"));

        // With no object tagged Player at start, the gun stays off and its frames go on.
        Play untagged = new Play("Level1.1");
        // The tag is changed before the first wait, so the gun's start finds no Player; plain Run
        // shows no exception is printed.
        object player = untagged.Call("UnityEngine.GameObject", "Find", "FPS Player");
        player.GetType().GetField("tag").SetValue(player, "Untagged");
        Assert.DoesNotContain("WeaponLauncher", untagged.Run("wait 0.1"));
    }

    [Fact]
    public void Job45_TyresTurnWhileEnabled()
    {
        Play play = new Play("Level1.1");
        play.Run("wait 0.1");
        string before = play.Run("show HumveeTyre1");
        string turned = play.Run("wait 0.1", "show HumveeTyre1");
        // Two shows 0.1 seconds apart differ while the tyre is spinning.
        Assert.NotEqual(before, turned);
        play.Run("call Humvee VarientObjectDamage 400");
        // After a 400-damage wreck, the tyre shows the same values before and after the wait.
        Assert.Equal(play.Run("show HumveeTyre1"), play.Run("wait 0.1", "show HumveeTyre1"));
    }
}

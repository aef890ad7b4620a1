/*
 * Tracks how many objective targets remain in the current scene and decides when the level is
 * finished. Start registers the Instance, collects every scene object whose tag or name marks it
 * as a target, and counts the matching targets for each entry in levelObjective. Other scripts
 * then report events by string through LevelLogic. LevelLogic lowers the right counter, shows the
 * objective-clear dialog when that counter reaches zero, and calls LevelClear. LevelClear sets
 * isNextLevel by one of three rules, chosen by whether a Survivor or a FreeCivilian object is
 * present, while other scripts read isNextLevel and isGameOver and set flags such as
 * isFindSurvivor.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameLogic : MonoBehaviour
{
    /// <summary>
    /// Objective names from the Inspector; each must match a case label in ObjectiveWantsToComplete
    /// exactly, otherwise it is ignored and its counter stays 0.
    /// </summary>
    public string[] levelObjective;
    private List<GameObject> enemyObjects = new List<GameObject>();

    /// <summary>
    /// Remaining-target counters. A counter whose objective is not listed stays 0, which LevelClear
    /// treats as already met.
    /// </summary>
    private int BNPCInScene;
    private int BossNPC;
    private int SniperNPC;
    private int AmmoBox;
    private int MachineGun;
    private int MafiaInScene;
    private int RemoteBombInScene;
    private int DocumentInScene;
    private int MoneyCollectionInScene;
    private int HumveeInScene;
    private int SatelliteInScene;
    private int SecurityCameraInScene;
    private int CivilianFreeInScene;
    private int NPC_RPG;
    [HideInInspector]
    public bool isGameOver;
    [HideInInspector]
    public bool isNextLevel;
    /// <summary>
    /// Static, so every GameLogic shares one value and this class never resets it on a scene load.
    /// </summary>
    public static float PlayerHealth = 100;
    [HideInInspector]
    public bool isTimerObjective;
    [HideInInspector]
    public bool isAutoControl;
    [HideInInspector]
    public bool isAiming;
    [HideInInspector]
    public bool isFindSurvivor;
    [HideInInspector]
    public bool isSurvivorReachDistination;
    [HideInInspector]
    public bool isFreeCivilian;
    private readonly bool levelClear;
    private readonly bool isDestination;
    [HideInInspector]
    public int TotalBombCollect = 0;
    [HideInInspector]
    public int TotalBombPlaced = 0;
    [HideInInspector]
    public int TotalDocumentCollect = 0;
    [HideInInspector]
    public int TotalMoneyCollect = 0;
    /// <summary>
    /// Starting number of RemoteBomb objects, copied in Start before any pickup lowers
    /// RemoteBombInScene; the BombPlaced check and LevelClear compare TotalBombPlaced against it.
    /// </summary>
    private float TotalBomb;

    /// <summary>
    /// Set in Start; TimerTick and TriggerDetection reach this component through it.
    /// </summary>
    public static GameLogic Instance { get; private set; }

    void Start()
    {
        // Restarts the objective animation from its first frame (any layer, normalized time 0);
        // throws if no CurrentObjective object with an Animator is found.
        GameObject.Find("CurrentObjective").GetComponent<Animator>().Play("ObjectiveAnim", -1, 0f);

        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            Instance = this;
        }

        //Find All GameObjects In Current Level
        GameObject[] allObjects = (GameObject[])Resources.FindObjectsOfTypeAll(typeof(GameObject));

        foreach (GameObject found in allObjects)
        {
            // Prefab assets (in no scene) and hidden objects are loaded too, but are no targets.
            if (!found.scene.IsValid() || found.hideFlags != HideFlags.None)
                continue;

            // Most targets are matched by tag, but RemoteBomb, Documents and MoneyCollection by
            // object name; the counting below uses the same split.
            if (found.tag == "Survivor" || found.tag == "BadNPC" || found.tag == "BossNPC" || found.tag == "SniperNPC" || found.tag == "AmmoBox" || found.tag == "MachineGun"
                || found.tag == "Mafia" || found.name == "RemoteBomb" || found.name == "Documents" || found.name == "MoneyCollection" || found.tag == "Humvee"
                || found.tag == "Satellite" || found.tag == "SecurityCamera" || found.tag == "Civilian" || found.tag == "NPC_RPG")
            {
                //Add Game Object In List
                enemyObjects.Add(found);
            }
        }

        // Find Objective
        for (int i = 0; i < levelObjective.Length; i++)
        {
            // Each call overwrites a single counter, so a name listed twice just counts again with
            // the same result.
            ObjectiveWantsToComplete(levelObjective[i]);
        }

        // Total Bomb
        TotalBomb = RemoteBombInScene;
    }

    /// <summary>
    /// Counts the collected targets for one objective. Example: levelObjective {"BadNPC",
    /// "Documents"} with three BadNPC-tagged objects and two objects named Documents gives
    /// BNPCInScene 3 and DocumentInScene 2, leaving every other counter at 0.
    /// </summary>
    private void ObjectiveWantsToComplete(string objectiveName)
    {
        switch (objectiveName)
        {
            case "BadNPC":
                BNPCInScene = enemyObjects.Where(x => x.tag == objectiveName).Count();
                break;
           
            case "Mafia":
                MafiaInScene = enemyObjects.Where(x => x.tag == objectiveName).Count();
                break;

            case "MachineGun":
                MachineGun = enemyObjects.Where(x => x.tag == objectiveName).Count();
                break;

            case "BossNPC":
                BossNPC = enemyObjects.Where(x => x.tag == objectiveName).Count();
                break;

            case "SniperNPC":
                SniperNPC = enemyObjects.Where(x => x.tag == objectiveName).Count();
                break;
            
            case "NPC_RPG":
                NPC_RPG = enemyObjects.Where(x => x.tag == objectiveName).Count();
                break;

            case "AmmoBox":
                AmmoBox = enemyObjects.Where(x => x.tag == objectiveName).Count();
                break;

            case "RemoteBomb":
                RemoteBombInScene = enemyObjects.Where(x => x.name == objectiveName).Count();
                break;

            case "Documents":
                DocumentInScene = enemyObjects.Where(x => x.name == objectiveName).Count();
                break;

            case "MoneyCollection":
                MoneyCollectionInScene = enemyObjects.Where(x => x.name == objectiveName).Count();
                break;

            case "Humvee":
                HumveeInScene = enemyObjects.Where(x => x.tag == objectiveName).Count();
                break;

            case "Satellite":
                SatelliteInScene = enemyObjects.Where(x => x.tag == objectiveName).Count();
                break;
          
            case "SecurityCamera":
                SecurityCameraInScene = enemyObjects.Where(x => x.tag == objectiveName).Count();
                break;
          
            case "Civilian":
                CivilianFreeInScene = enemyObjects.Where(x => x.tag == objectiveName).Count();
                break;
        }
    }
    void Update()
    {
    }

    /// <summary>
    /// Entry point for game events, given as the objective strings plus event-only ones such as
    /// Survivor, FindSurvivor, Block2, Destination and BombPlaced; an unknown string does nothing.
    /// </summary>
    public void LevelLogic(string objective)
    {
        switch (objective)
        {
            case "BadNPC":
                // Example: with BNPCInScene 3 the third report reaches 0, sets the dialog's
                // objective name before showing the clear message, schedules ShowObjectiveMessage
                // by name 8 seconds later and checks the level. Further reports drop below zero,
                // which the <= tests still treat as done.
                BNPCInScene--;
                if (BNPCInScene <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "BadNPC";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    DialogMessages.Instance.Invoke("ShowObjectiveMessage", 8);
                    LevelClear();
                }
                break;
            case "Mafia":
                MafiaInScene--;
                if (MafiaInScene <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "Mafia";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    DialogMessages.Instance.Invoke("ShowObjectiveMessage", 7);
                    LevelClear();
                }
                break;

            case "MachineGun":
                MachineGun--;
                if (MachineGun <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "MachineGun";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    DialogMessages.Instance.Invoke("ShowObjectiveMessage", 8);
                    LevelClear();
                }
                break;

            case "BossNPC":
                BossNPC--;
                if (BossNPC <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "BossNPC";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    LevelClear();
                }
                break;

            case "SniperNPC":
                SniperNPC--;
                if (SniperNPC <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "SniperNPC";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    DialogMessages.Instance.Invoke("ShowObjectiveMessage", 8);
                    LevelClear();
                }
                break;
            
            case "NPC_RPG":
                NPC_RPG--;
                if (NPC_RPG <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "NPC_RPG";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    DialogMessages.Instance.Invoke("ShowObjectiveMessage", 8);
                    LevelClear();
                }
                break;
            
            case "AmmoBox":
                AmmoBox--;
                if (AmmoBox <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "AmmoBox";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    DialogMessages.Instance.Invoke("ShowObjectiveMessage", 8);
                    LevelClear();
                }
                break;

            case "Survivor":
                // Only sets isGameOver, which keeps TimerTick from setting isNextLevel when its
                // time runs out.
                isGameOver = true;
                break;

            case "FindSurvivor":
                // Acts only after TriggerDetection has set isFindSurvivor, which it does just
                // before this call.
                if (isFindSurvivor)
                {
                    DialogMessages.Instance.currentObjectiveName = "FindSurvivor";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    DialogMessages.Instance.Invoke("ShowObjectiveMessage", 6.5f);
                }
                break;

            case "Block2":
                print("Block 1 Clear   ");
                DialogMessages.Instance.currentObjectiveName = "Block2";
                DialogMessages.Instance.ShowObjectiveClearMessage();
                DialogMessages.Instance.Invoke("ShowObjectiveMessage", 6.5f);
                break;

            case "FreeCivilian":
                if (isFreeCivilian)
                {
                    DialogMessages.Instance.currentObjectiveName = "FreeCivilian";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    LevelClear();
                }
                break;

            case "Destination":
                // isSurvivorReachDistination must be set before LevelClear, whose Survivor branch
                // sets isNextLevel only on this flag.
                if (isFindSurvivor)
                {
                    isSurvivorReachDistination = true;
                    DialogMessages.Instance.currentObjectiveName = "Destination";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    LevelClear();
                }
                break;

            case "CivilansSaved":
                DialogMessages.Instance.currentObjectiveName = "CivilansSaved";
                DialogMessages.Instance.ShowObjectiveClearMessage();
                // Finishes the level directly, without LevelClear.
                isNextLevel = true;
                break;

            case "RemoteBomb":
                // Lowers the remaining count but does not call LevelClear; level completion for
                // bombs comes from the BombPlaced event.
                RemoteBombInScene--;
                if (RemoteBombInScene <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "RemoteBomb";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    DialogMessages.Instance.Invoke("ShowObjectiveMessage", 7);
                }
                break;

            case "BombPlaced":
                // Compares placed bombs with the starting count, e.g. TotalBomb 3 needs
                // TotalBombPlaced 3; TriggerDetection sends this only once 2 or 3 bombs are
                // placed.
                if (TotalBombPlaced >= TotalBomb)
                {
                    DialogMessages.Instance.currentObjectiveName = "BombPlaced";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    LevelClear();
                }
                break;

            case "Documents":
                DocumentInScene--;
                if (DocumentInScene <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "Documents";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    DialogMessages.Instance.Invoke("ShowObjectiveMessage", 8);
                    LevelClear();
                }
                break;

            case "MoneyCollection":
                MoneyCollectionInScene--;
                print("Money Collection left in scene  " + MoneyCollectionInScene);
                if (MoneyCollectionInScene <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "MoneyCollection";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    DialogMessages.Instance.Invoke("ShowObjectiveMessage", 7);
                    LevelClear();
                }
                break;

            case "Humvee":
                HumveeInScene--;
                if (HumveeInScene <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "Humvee";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    DialogMessages.Instance.Invoke("ShowObjectiveMessage", 8);
                    LevelClear();
                }
                break;

            case "Satellite":
                SatelliteInScene--;
                if (SatelliteInScene <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "Satellite";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    LevelClear();
                }
                break;

            case "SecurityCamera":
                SecurityCameraInScene--;
                if (SecurityCameraInScene <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "SecurityCamera";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    LevelClear();
                }
                break;

            case "Civilian":
                CivilianFreeInScene--;
                if (CivilianFreeInScene <= 0)
                {
                    DialogMessages.Instance.currentObjectiveName = "Civilian";
                    DialogMessages.Instance.ShowObjectiveClearMessage();
                    LevelClear();
                }
                break;
        }
    }

    /// <summary>
    /// Only ever sets isNextLevel, never clears it. The first matching rule wins: with a
    /// Survivor-tagged object present only reaching the destination counts, with a FreeCivilian
    /// object present only freeing the civilian counts, otherwise every counter must be 0 or less
    /// and all bombs placed.
    /// </summary>
    private void LevelClear()
    {
        if (GameObject.FindGameObjectWithTag("Survivor") != null)
        {
            if (isSurvivorReachDistination)
            {
                isNextLevel = true;
            }
        }
        else if(GameObject.Find("FreeCivilian") != null)
        {
            if (isFreeCivilian)
            {
                // Once the civilian is freed, every CivilianPeople-tagged object gets its AI
                // component enabled.
                if (GameObject.FindGameObjectsWithTag("CivilianPeople") != null)
                {
                    GameObject[] civilians = GameObject.FindGameObjectsWithTag("CivilianPeople");
                    foreach (GameObject civilian in civilians)
                    {
                        civilian.GetComponent<AI>().enabled = true;
                    }
                }
                isNextLevel = true;
            }
        }
        else
        {
            // Example: a level listing only BadNPC passes once BNPCInScene hits 0, because every
            // other counter is 0 and TotalBombPlaced == TotalBomb holds as 0 == 0.
            if (BNPCInScene <= 0 && BossNPC <= 0 && SniperNPC <= 0 && AmmoBox <= 0 && MachineGun <= 0
                && MafiaInScene <= 0 && MoneyCollectionInScene <= 0 && SatelliteInScene <= 0 && SecurityCameraInScene <= 0
                && CivilianFreeInScene <= 0 && RemoteBombInScene <= 0 && TotalBombPlaced == TotalBomb
                && DocumentInScene <= 0 && HumveeInScene <= 0)
            {
                isNextLevel = true;
            }
        }
    }
}

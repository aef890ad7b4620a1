/*
 * Reacts to objects entering a trigger collider on the object this component sits on, and reports
 * level events to GameLogic.Instance. When the Player enters, it dispatches first on this object's
 * name (message canvas, survivor pickup, blocks, freeing civilians) and then, separately, on its
 * tag (placing bombs, freeing a single civilian). When a Survivor enters, it dispatches on the
 * name to open the exit or stop the survivor. Most cases that report an event deactivate or
 * disable their own trigger so it fires once.
 */
using UnityEngine;

public class TriggerDetection : MonoBehaviour
{
    void Start()
    {
    }

    private void OnTriggerEnter(Collider coliderObject)
    {
        print(coliderObject.tag);

        if (coliderObject.tag == "Player")
        {
            print(gameObject.name);

            switch (gameObject.name)
            {
                case "MoneyCollection":
                    GameObject.Find("MessageCanvas").GetComponent<Canvas>().enabled = true;
                    break;

                case "CivilianCollider":
                    GameObject.FindGameObjectWithTag("Survivor").GetComponent<AI>().enabled = true;
                    GameObject.Find("CivilianCollider").SetActive(false);
                    // isFindSurvivor is set before the report because LevelLogic's FindSurvivor
                    // case only acts when it is true; the same order holds for isFreeCivilian
                    // below.
                    GameLogic.Instance.isFindSurvivor = true;
                    GameLogic.Instance.LevelLogic("FindSurvivor");
                    break;
                
                case "Block2":
                    GameObject.Find("Block2").SetActive(false);
                    GameLogic.Instance.LevelLogic("Block2");
                    break;

                case "FreeCivilian":
                    GameObject.Find("FreeCivilian").GetComponent<Collider>().enabled = false;
                    // The doors are opened only when LeftlDoor is found.
                    if(GameObject.Find("LeftlDoor")!= null)
                    {
                        GameObject.Find("LeftlDoor").GetComponent<Animator>().enabled = true;
                        GameObject.Find("RightDoor").GetComponent<Animator>().enabled = true;
                    }
                    GameLogic.Instance.isFreeCivilian = true;
                    GameLogic.Instance.LevelLogic("FreeCivilian");
                    break;
                
                case "CivilianCollider1":
                    GameObject[] civilians = GameObject.FindGameObjectsWithTag("Survivor");
                    for (int i = 0; i < civilians.Length; i++)
                    {
                        civilians[i].GetComponent<AI>().enabled = true;
                    }
                    // CivilansSaved sets isNextLevel directly in GameLogic.
                    GameLogic.Instance.LevelLogic("CivilansSaved");
                    GameObject.Find("CivilianCollider1").SetActive(false);
                    break;
            }

            switch (gameObject.tag)
            {
                case "ElectricSource":
                    // A bomb can only be placed while at least one collected bomb is held;
                    // otherwise entering does nothing and the trigger stays active for a later
                    // try.
                    if (GameLogic.Instance.TotalBombCollect > 0)
                    {
                        GameLogic.Instance.TotalBombCollect--;
                        MeshRenderer[] bombMeshRender = gameObject.GetComponentsInChildren<MeshRenderer>();
                        for (int i = 0; i < bombMeshRender.Length; i++) //Render Props
                        {
                            bombMeshRender[i].enabled = true;
                        }
                        gameObject.GetComponentInChildren<AudioSource>().enabled = true;
                        // Disabling the collider and this component stops the same spot from
                        // taking a second bomb.
                        gameObject.GetComponent<BoxCollider>().enabled = false;
                        gameObject.GetComponent<TriggerDetection>().enabled = false;
                        GameLogic.Instance.TotalBombPlaced++;
                        // The report waits for 3 placed bombs here (2 for RemoteBombContainer);
                        // GameLogic then clears the objective only if TotalBombPlaced has also
                        // reached TotalBomb.
                        if (GameLogic.Instance.TotalBombPlaced >= 3)
                        {
                            GameLogic.Instance.LevelLogic("BombPlaced");
                        }

                    }
                    break;

                case "RemoteBombContainer":
                    if (GameLogic.Instance.TotalBombCollect > 0)
                    {
                        GameLogic.Instance.TotalBombCollect--;
                        MeshRenderer[] bombMeshRender = gameObject.GetComponentsInChildren<MeshRenderer>();
                        for (int i = 0; i < bombMeshRender.Length; i++) //Render Props
                        {
                            bombMeshRender[i].enabled = true;
                        }
                        print("Hide Object");
                        gameObject.GetComponentInChildren<AudioSource>().enabled = true;
                        gameObject.GetComponent<Collider>().enabled = false;
                        gameObject.GetComponent<TriggerDetection>().enabled = false;
                        GameLogic.Instance.TotalBombPlaced++;
                        if (GameLogic.Instance.TotalBombPlaced >= 2)
                        {
                            GameLogic.Instance.LevelLogic("BombPlaced");
                        }
                    }
                    break;

                case "Civilian":
                    gameObject.GetComponent<Collider>().enabled = false;
                    // Retagging to Untagged and turning off the collider keep this civilian from
                    // being counted again; each one lowers CivilianFreeInScene by one.
                    gameObject.tag = "Untagged";
                    gameObject.GetComponentInChildren<AI>().enabled = true;
                    GameLogic.Instance.LevelLogic("Civilian");
                    break;
            }
        }

        if (coliderObject.tag == "Survivor")
        {
            print(gameObject.name);

            switch (gameObject.name)
            {
                case "ExitLevel1":
                    // GameObject.Find only returns active objects, so this holds once the survivor
                    // pickup has deactivated CivilianCollider; only then is the exit opened.
                    if (GameObject.Find("CivilianCollider") == null)
                    {
                        GameObject.Find("ExitLevel1").SetActive(false);
                        GameObject.Find("WireFenceDoor").GetComponent<Animator>().enabled = true;
                    }

                    // Reported even when the exit stays closed; GameLogic ignores it unless
                    // isFindSurvivor is set.
                    GameLogic.Instance.LevelLogic("Destination");
                    print("LevelClear");
                    break;

                case "CivilianStop":
                    // Stops the first Survivor-tagged object found, not necessarily the one that
                    // entered.
                    GameObject.FindGameObjectWithTag("Survivor").GetComponent<AI>().enabled = false;
                    GameObject.FindGameObjectWithTag("Survivor").GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                    print("Survivor Stop");
                    break;
            }
        }
    }
}

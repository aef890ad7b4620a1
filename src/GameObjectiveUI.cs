/*
 * Enables the status Image named by the caller. When the level has more than one objective, it
 * waits 2.5 seconds, hides the current objective object and shows the next objective's Text, named
 * by adding one to the trailing number. It also shows the user manual text for five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameObjectiveUI : MonoBehaviour
{
    private GameLogic _gameLogic;

    // Start is called before the first frame update
    void Start()
    {
        _gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
    }

    public void CurrentObjectiveStatus(string objective, string objectiveStatus)
    {
        GameObject.Find(objectiveStatus).GetComponent<Image>().enabled = true;

        if (_gameLogic.levelObjective.Length > 1)
        {
            StartCoroutine(NextObjectiveStatus(objective));
        }
        digitCount = 0;
    }

    bool isDigit;
    int digitCount;

    IEnumerator NextObjectiveStatus(string objective)
    {
        yield return new WaitForSeconds(2.5f);

        if (GameObject.Find(objective) != null)
        {
            GameObject.Find(objective).SetActive(false);
        }

        // This counts digits anywhere in the name: a count of two means a two-digit suffix is
        // parsed, and any other count parses only the last character.
        for (int i = 0; i < objective.Length; i++)
        {
            char ch = objective[i];
            if (char.IsNumber(ch))
            {
                digitCount++;
            }
        }

        int lastIndex;
        
        if(digitCount == 2)
        {
            lastIndex  = int.Parse(objective.Substring(objective.Length - 2));
        }
        else
        {
            lastIndex = int.Parse(objective.Substring(objective.Length - 1));
        }

        int newIndex = lastIndex + 1;
        // For example, Objective9 gives 9 and becomes Objective10, and Objective12 becomes
        // Objective13.
        string newObjective = objective.Replace(lastIndex.ToString(), newIndex.ToString());
        GameObject.Find(newObjective).GetComponent<Text>().enabled = true;
        digitCount = 0;
    }

    public void ShowUserManualUI()
    {
        GameObject.Find("UserManual").GetComponent<Text>().enabled = true;
        // Invoke finds HideUserManualUI by its name string, so renaming that method stops the text
        // from being hidden.
        Invoke("HideUserManualUI", 5f);
    }

    void HideUserManualUI()
    {
        GameObject.Find("UserManual").GetComponent<Text>().enabled = false;
    }
}

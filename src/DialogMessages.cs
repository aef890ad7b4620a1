/*
 * Drives an objective display: at Start it pairs each objective name with a message, replacing
 * messages with entries tagged for the current localization language. ShowObjectiveMessage
 * advances currentObjectiveName to the next objective and shows its message.
 * ShowObjectiveClearMessage shows the current objective's message, so it must run before
 * advancing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
public class DialogMessages : MonoBehaviour
{
    public string[] messagesArrary;
    public string[] objectiveArrary;
    public Text objectiveText;
    public Text ObjectiveClearText;

    public string[] LocalizeMessageArrary;
    [HideInInspector]
    public string currentObjectiveName;
    private Dictionary<string, string> messageDictionary = new Dictionary<string, string>();
    private List<string> localizeMessageList = new List<string>();
    private static DialogMessages _instance;

    public static DialogMessages Instance
    {
        get
        {
            return _instance;
        }
    }

    void Start()
    {
        // The first instance to run Start becomes Instance; a later one destroys its own
        // GameObject.
        if ((Instance != null) && (Instance != this))
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
        }


        for (int i = 0; i < LocalizeMessageArrary.Length; i++)
        {
            // An entry counts for the current language when it contains the language name, and
            // every occurrence of that name is stripped: "HelloEnglish" becomes "Hello" under
            // "English".
            if (LocalizeMessageArrary[i].Contains(LocalizationManager.CurrentLanguage))
            {
                localizeMessageList.Add(LocalizeMessageArrary[i].Replace(LocalizationManager.CurrentLanguage, string.Empty));
            }
        }
        // Localized entries overwrite messages in order from index 0, so there can be no more of
        // them than messagesArrary holds.
        for (int j = 0; j < localizeMessageList.Count; j++)
        {
            messagesArrary[j] = localizeMessageList[j];
        }
        objectiveText.text = messagesArrary[0];

        for (int i = 0; i < messagesArrary.Length; i++)
        {
            // Pairs names and messages by index, so objectiveArrary needs at least as many
            // entries; a repeated name makes Add throw.
            messageDictionary.Add(objectiveArrary[i], messagesArrary[i]);
        }
    }

    public void ShowObjectiveMessage()
    {

        for (int i = 0; i < objectiveArrary.Length; i++)
        {
            if (objectiveArrary[i] == currentObjectiveName)
            {
                // The last objective steps back instead of wrapping: with A, B, C, current C
                // becomes B.
                if (i == objectiveArrary.Length - 1)
                {
                    currentObjectiveName = objectiveArrary[i - 1];
                }
                else
                {
                    currentObjectiveName = objectiveArrary[i + 1];
                }
                break;
            }
        }

        // Keys are unique, so at most one message matches; an unknown name leaves the text
        // unchanged.
        foreach (KeyValuePair<string, string> message in messageDictionary)
        {
            if (message.Key == currentObjectiveName)
            {
                print("Current Objectiv  " + message.Value);
                objectiveText.text = " " + message.Value;
                if (GameObject.Find("CurrentObjective") != null)
                {
                    // Layer -1 with time 0 restarts the animation even if it is playing.
                    GameObject.Find("CurrentObjective").GetComponent<Animator>().Play("ObjectiveAnim", -1, 0f);
                }
            }
        }
    }

    public void ShowObjectiveClearMessage()
    {
        foreach (KeyValuePair<string, string> message in messageDictionary)
        {
            if (message.Key == currentObjectiveName)
            {
                print("Objetive Clear  " + message.Value);
                ObjectiveClearText.text = " " + message.Value;
                print("Objetive  Message  " + objectiveText.text);
                GameObject.Find("ObjectiveClear").GetComponent<Animator>().Play("ObjectiveClearAnim", -1, 0f);
            }
        }
    }
}

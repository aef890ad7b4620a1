/*
 * Keeps a single StarManager, loads the saved star counts per key, adds them up and shows the
 * stars gained out of three per scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGamePro;

public class StarManager : MonoBehaviour
{
    public Text StartText;
    public int TotalSceneInGame;

    private Dictionary<string, int> starDictionary = new Dictionary<string, int>();
    private int TotalStar;

    private static StarManager _instance;

    public static StarManager Instance
    {
        get { return _instance; }
    }

    private int totalGainStar;
    private int NumberOFTotalRewardedStar = 3;

    // Start is called before the first frame update
    void Start()
    {
        // A second instance destroys its whole GameObject and returns before it touches the text.
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            _instance = this;
        }

        // For example, 10 scenes give a total of 30.
        TotalStar = NumberOFTotalRewardedStar * TotalSceneInGame;

        if (SaveGame.Exists("StarDictionary.txt"))
        {
            starDictionary = SaveGame.Load<Dictionary<string, int>>("StarDictionary.txt");

            // totalGainStar starts at zero and is only summed here, once per Start.
            foreach (KeyValuePair<string, int> pair in starDictionary)
            {
                totalGainStar = totalGainStar + pair.Value;
                print(pair.Key + "    " + pair.Value);
            }

            StartText.text = totalGainStar + "/" + TotalStar.ToString();
        }
        else
        {
            // Without a save file the label shows 0 out of the total.
            StartText.text = "0/" + TotalStar.ToString();
        }


    }

}

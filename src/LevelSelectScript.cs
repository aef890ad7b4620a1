/*
 * Drives a level-select screen. Start loads saved star counts from SaveGame and shows a star
 * sprite for each matching level name. It then works out the world number from the active scene's
 * name and locks or unlocks level buttons using the PlayerPrefs keys that LockLevel writes.
 * Selectlevel hides every canvas and hands the scene load to bl_SceneLoaderUtils. The button
 * handlers store the chosen level's text in static fields, so that text stays readable after the
 * scene changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using BayatGames.SaveGamePro;

public class LevelSelectScript : MonoBehaviour
{
    /// <summary>
    /// Maps a level name to its saved star count. When the save exists, the loaded dictionary
    /// replaces this one.
    /// </summary>
    Dictionary<string, int> starDictionary = new Dictionary<string, int>();
    AsyncOperation async;
    protected string currentLevel;
    int worldIndex;
    int levelIndex;
    /// <summary>
    /// LevelName and LevelStar are parallel arrays, so a name at index i sets the image at the same
    /// index. LevelStar needs at least as many entries as LevelName.
    /// </summary>
    public string[] LevelName;
    public Image[] LevelStar;
    public Sprite OneStarSprite;
    public Sprite TwoStarSprite;
    public Sprite ThreeStarSprite;
    public Sprite NoStarSprite;
    public GameObject[] AllCanvas;
    public static string SelectedLevelDescription;
    public static string SelectedLevelName;
    public ScrollRect Scroll;
    void Start()
    {
        if (SaveGame.Exists("StarDictionary.txt"))
        {
            starDictionary = SaveGame.Load<Dictionary<string, int>>("StarDictionary.txt");
            foreach (var pair in starDictionary)
            {
                
                for (int i = 0; i < LevelName.Length;i++)
                {
                    if(pair.Key == LevelName[i])
                    {
                        print(pair.Key + " " +pair.Value);
                        // For example, a value of 2 for LevelName[4] gives LevelStar[4] the
                        // TwoStarSprite. A value outside 0 to 3 leaves the sprite as it is.
                        if(pair.Value == 1)
                        {
                            LevelStar[i].sprite = OneStarSprite;
                        }
                        else if (pair.Value == 2)
                        {
                            LevelStar[i].sprite = TwoStarSprite;
                        }
                        else if (pair.Value == 3)
                        {
                            LevelStar[i].sprite = ThreeStarSprite;
                        }
                        else if (pair.Value == 0)
                        {
                            LevelStar[i].sprite = NoStarSprite;
                        }
                    }
                }
            }
        }
        // A scene named "LevelScreen1" gives worldIndex 1. If no world number matches the scene
        // name, no lock states are applied.
        for (int i = 1; i <= LockLevel.worlds; i++)
        {
            //Finding current scene by name, e.g. scene = LevelScreen1 
            if (SceneManager.GetActiveScene().name == "LevelScreen" + i)
            {
                worldIndex = i;
                CheckLockedLevels();
            }
            

        }
        
        
    }
    public void Selectlevel(string worldLevel)
    {
        // Passing "3" gives the scene name "Level3".
        currentLevel = "Level" + worldLevel;
        foreach(GameObject canvas in AllCanvas)
        {
            canvas.GetComponent<Canvas>().enabled = false;
        }
        bl_SceneLoaderUtils.GetLoader.LoadLevel(currentLevel);
        
    }
    IEnumerator LevelCoroutine()
    {
        async = SceneManager.LoadSceneAsync(currentLevel);
        GameObject.Find("LoadingCanvas").GetComponent<Canvas>().enabled = true;
        Image loadingImage = GameObject.Find("LoadingImage").GetComponent<Image>();
        while (!async.isDone)
        {
            
            // Unity reports progress up to 0.9 until the scene activates, so dividing by 0.9
            // stretches the fill to the full 0 to 1 range.
            loadingImage.fillAmount = async.progress / 0.9f;
            RectTransform loadingRect = loadingImage.GetComponent<RectTransform>();
            loadingRect.Rotate(new Vector3(0f, 0f, 45));
            yield return null;
        }
    }
    
    void CheckLockedLevels()
    {

        // Level 1 is never changed here. With levels at 39, i runs from 1 to 38, so levelIndex
        // runs from 2 to 39.
        for (int i = 1; i < LockLevel.levels; i++)
        {
            levelIndex = i + 1;
            // A missing key reads as 0, so that level shows as locked. Buttons named "Level{n}"
            // and images named "Level{n}Lock" must exist and be active, or Find returns null.
            if (PlayerPrefs.GetInt("level" + worldIndex.ToString() + ":" + levelIndex.ToString()) == 1)
            {
                //make the Button set to interactable. Level becomes normal color.
                GameObject.Find("Level" + (i + 1)).GetComponent<Button>().interactable = true;
                GameObject.Find("Level" + (i + 1) + "Lock").GetComponent<Image>().enabled = false;
                GameObject.Find("Level" + (i + 1)).GetComponent<Image>().color = Color.white;
            }
            else
            {
                GameObject.Find("Level" + (i + 1)).GetComponent<Button>().interactable = false;
                GameObject.Find("Level" + (i + 1) + "Lock").GetComponent<Image>().enabled = true;
                GameObject.Find("Level" + (i + 1)).GetComponent<Image>().color = new Color(0.45f, 0.45f, 0.45f, 1f);
                
            }
        }
    }

    public void ReturnToMenu()
    {
        
        SceneManager.LoadScene("MainMenu");
    }

    public void ActivateMissionUI(string missionCanvasName)
    {
        // Find only sees active objects, so the mission canvas object has to stay active while
        // only its Canvas component is turned off.
        GameObject.Find(missionCanvasName).GetComponent<Canvas>().enabled = true;
        GameObject.Find("ChapterCanvas").GetComponent<Canvas>().enabled = false;
        
    }
    public void BackToChapterUI()
    {
        // This always hides Mission1Canvas, whatever name was passed to ActivateMissionUI.
        GameObject.Find("Mission1Canvas").GetComponent<Canvas>().enabled = false;
        GameObject.Find("ChapterCanvas").GetComponent<Canvas>().enabled = true;
    }
    public void GetLevelDescription(GameObject descriptionObject)
    {
        SelectedLevelDescription = descriptionObject.GetComponent<Text>().text;
    }
    public void GetLevelName(GameObject nameObject)
    {
        SelectedLevelName = nameObject.GetComponent<Text>().text;
    }
}

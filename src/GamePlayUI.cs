/*
 * Runs the in-level HUD and the end-of-level flow. Start resets the static reward counters, picks
 * a reward multiplier and count-up step from the scene name, loads armor and consumable counts
 * from SaveGame, and runs CheckControlStatus 0.01 seconds later to apply the stored control and
 * sound settings. Update mirrors health and armor into fill bars. Once GameLogic reports game over
 * or a cleared level, Update hides the gameplay controls, slows time and schedules a result
 * screen. That screen sets totalAmount, and CurrencyIncrementalEffect counts it up on screen,
 * banks it into PlayerPrefs "Money", fills the breakdown and, on a clear, grades and stores stars.
 * The consumable buttons decrement saved counts and record uses that feed the health bonus and the
 * star grade.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using BayatGames.SaveGamePro;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using ControlFreak2;

public class GamePlayUI : MonoBehaviour
{
    /// <summary>
    /// Scene name, first set by CheckControlStatus and read by UnlockLevels. GameRestart, NextLevel
    /// and ReturnMenu overwrite it with the scene they are about to load.
    /// </summary>
    protected string currentLevel;
    /// <summary>
    /// Set only by UnlockLevels, to the 1-based world number and the number of the level after the
    /// current one.
    /// </summary>
    protected int worldIndex;
    protected int levelIndex;

    /// <summary>
    /// Pause panel, opened by HideGamePausedUI and closed by ShowGamePausedUI.
    /// </summary>
    public GameObject gamePauseUI;
    public GameObject gameOverUI;
    public GameObject nextLevelUI;

    /// <summary>
    /// gameOver and nextLevel latch the outcome so each Update block runs once. nextLevel also
    /// tells CurrencyIncrementalEffect whether to grade stars.
    /// </summary>
    bool gameOver;
    bool nextLevel;
    bool timeScale;

    private AsyncOperation async;
    private AudioSource _audioSource;
    /// <summary>
    /// Its hitPoints drive the health bar, are set by the medikit and painkiller handlers, and are
    /// checked against 60 in the star grade.
    /// </summary>
    public FPSPlayer _fpsPlayer;
    public Image HealthFillImage;
    public Image ArmorFillImage;
    /// <summary>
    /// 200 is the full value: the bar shows ArmorPower / 200, and OnArmor and the no-save default
    /// both restore 200.
    /// </summary>
    public static float ArmorPower = 200;

    public GameObject missionClear;
    public GameObject MissionFailed;
   
    private GameLogic _gameLogic;

    public GameObject fireButton;
    public GameObject aimButton;

    public Image weaponImage;
    public Sprite[] weaponImageSprite;

    public Button MediKitButton;
    public Button PainkillerButton;
    public Button ArmorButton;

    public Text MedikitText;
    public Text GrenadeText;
    public Text PainkillerText;
    public Text ArmorText;

    public GameObject GrenadeButton;

    public Text TotalRewardedText;

    public Text EnemyKillText;
    public Text HeadShotText;
    public Text HealthBonusText;

    public Text EnemyKillRewardedText;
    public Text HeadShotRewardedText;
    public Text HealthBonusRewardedText;

    public Text LevelBonusText;
    //To effect like money incrementing

    public float DelayTime = 0.004f;
    /// <summary>
    /// Value the count-up starts from; Start copies it into storeStartAmount.
    /// </summary>
    public float StartAmount = 2f;
    /// <summary>
    /// Reward to bank. The result screens set it, CurrencyIncrementalEffect banks it, and
    /// VideoComplete doubles it.
    /// </summary>
    static float totalAmount = 0f;
    /// <summary>
    /// Running figure shown by the count-up; it climbs in steps of minimumIncrementAmount.
    /// </summary>
    static float storeStartAmount;

    /// <summary>
    /// Maps scene name to the best star count earned, persisted under "StarDictionary.txt".
    /// </summary>
    Dictionary<string, int> starDictionary = new Dictionary<string, int>();

    public Sprite NoStarSprite;
    public Sprite SingelStarSprite;
    public Sprite TwoStarSprite;
    public Sprite ThreeStarSprite;

    /// <summary>
    /// Shows the star sprite picked by the grade.
    /// </summary>
    public Image StartImage;

    /// <summary>
    /// These counters are public static. This class only resets, scales and reads them; nothing
    /// here adds kills, headshots or cash to them.
    /// </summary>
    public static float TotalHeadShot =0;
    public static float TotalEnemiesKilled = 0;
    public static float LevelBonus = 0;


    public static float TotalCashReward = 0;
    public static float TotalEnemiesKilledReward = 0;
    public static float TotalHeadShotReward = 0;
    private static float healthBonusReward =0;
    private static float healthBonus =0;

    /// <summary>
    /// Per-level use counts: medikit and armor uses feed the star grade, and painkiller and medikit
    /// uses gate the health bonus.
    /// </summary>
    private static int numberOFMedikitUsed;
    private static int numberOFArmorUsed;
    private static int numberOFPainkiller;
    /// <summary>
    /// The total panel opens with a result screen. The individual panel opens only after banking,
    /// which VideoComplete tests through its activeSelf.
    /// </summary>
    public GameObject TotalRewardedPanel;
    public GameObject IndividualRewardedPanel;

    /// <summary>
    /// Both values are chosen from the scene name in Start and used by NextLevelScreen and
    /// CurrencyIncrementalEffect.
    /// </summary>
    private float rewardMultiplier;
    private float minimumIncrementAmount;

    // Start is called before the first frame update
    void Start()
    {
        // Static fields outlive scene loads, so every counter is zeroed here; otherwise the
        // previous level's kills, rewards and uses would carry into this one.
        storeStartAmount = StartAmount;
        totalAmount = 0f;
        TotalHeadShot = 0f;
        TotalEnemiesKilled = 0f;
        LevelBonus = 0;


        TotalCashReward = 0f;
        TotalEnemiesKilledReward = 0f;
        TotalHeadShotReward = 0f;
        healthBonusReward = 0;
        healthBonus =0;

        numberOFMedikitUsed = 0;
        numberOFArmorUsed = 0;
        numberOFPainkiller = 0;

        // Bands by scene name. "Level1.15" gets multiplier 1.25 and step 20; "Level1.25" gets 1.5
        // and 25; "Level1.31"–"Level1.39" get 1.75 and 30. Any other name, such as "Level1.5",
        // falls to 1 and 15.
        if (SceneManager.GetActiveScene().name == "Level1.11" || SceneManager.GetActiveScene().name == "Level1.12" || SceneManager.GetActiveScene().name == "Level1.13" || SceneManager.GetActiveScene().name == "Level1.14" || SceneManager.GetActiveScene().name == "Level1.15" || SceneManager.GetActiveScene().name == "Level1.16" || SceneManager.GetActiveScene().name == "Level1.17" || SceneManager.GetActiveScene().name == "Level1.18" || SceneManager.GetActiveScene().name == "Level1.19" || SceneManager.GetActiveScene().name == "Level1.20")
        {
            rewardMultiplier = 1.25f;
            minimumIncrementAmount = 20;
        }

        else if (SceneManager.GetActiveScene().name == "Level1.21" || SceneManager.GetActiveScene().name == "Level1.22" || SceneManager.GetActiveScene().name == "Level1.23" || SceneManager.GetActiveScene().name == "Level1.24" || SceneManager.GetActiveScene().name == "Level1.25" || SceneManager.GetActiveScene().name == "Level1.26" || SceneManager.GetActiveScene().name == "Level1.27" || SceneManager.GetActiveScene().name == "Level1.28" || SceneManager.GetActiveScene().name == "Level1.29" || SceneManager.GetActiveScene().name == "Level1.30")
        {
            rewardMultiplier = 1.5f;
            minimumIncrementAmount = 25;
        }
        else if (SceneManager.GetActiveScene().name == "Level1.31" || SceneManager.GetActiveScene().name == "Level1.32" || SceneManager.GetActiveScene().name == "Level1.33" || SceneManager.GetActiveScene().name == "Level1.34" || SceneManager.GetActiveScene().name == "Level1.35" || SceneManager.GetActiveScene().name == "Level1.36" || SceneManager.GetActiveScene().name == "Level1.37" || SceneManager.GetActiveScene().name == "Level1.38" || SceneManager.GetActiveScene().name == "Level1.39")
        {
            rewardMultiplier = 1.75f;
            minimumIncrementAmount = 30;
        }

        else
        {
            rewardMultiplier = 1;
            minimumIncrementAmount = 15;
        }

        //saveGame
        if (SaveGame.Exists("ArmourValue"))
        {
            // Armor carries over between levels through "ArmourValue"; with no save it starts full
            // at 200.
            ArmorPower = SaveGame.Load<float>("ArmourValue");
        }

        else
        {
            ArmorPower = 200;
        }

        //MediKit
        if (SaveGame.Exists("Medikit"))
        {
            // A saved count of zero disables the button and hides its count. A missing key leaves
            // both as set in the scene. The same pattern repeats for painkiller and armor.
            if (SaveGame.Load<int>("Medikit") == 0)
            {
                MediKitButton.interactable = false;
                MedikitText.enabled = false;
            }
            else
            {
                MediKitButton.interactable = true;
                if (SaveGame.Exists("Medikit"))
                {
                    MedikitText.text = SaveGame.Load<int>("Medikit").ToString();
                }
            }
        }

        //PainKiller
        if (SaveGame.Exists("Painkiller"))
        {
            if (SaveGame.Load<int>("Painkiller") == 0)
            {
                PainkillerButton.interactable = false;
                PainkillerText.enabled = false;
            }
            else
            {
                PainkillerButton.interactable = true;
                if (SaveGame.Exists("Painkiller"))
                {
                    PainkillerText.text = SaveGame.Load<int>("Painkiller").ToString();
                }
            }
        }

        //ArmorKit
        if (SaveGame.Exists("Armor"))
        {
            if (SaveGame.Load<int>("Armor") == 0)
            {
                ArmorButton.interactable = false;
                ArmorText.enabled = false;
            }
            else
            {
                ArmorButton.interactable = true;
                if (SaveGame.Exists("Armor"))
                {
                    ArmorText.text = SaveGame.Load<int>("Armor").ToString();
                }
            }
        }

        //GrenadeKit
        if (SaveGame.Exists("Grenade"))
        {
            // Grenades use <= 0 and toggle TouchButton.cantBeControlledDirectly instead of
            // interactable; a positive count clears that flag again.
            if (SaveGame.Load<int>("Grenade") <= 0)
            {
                GrenadeButton.GetComponent<TouchButton>().cantBeControlledDirectly = true;
                GrenadeText.enabled = false;
            }
            else
            {
               if (SaveGame.Exists("Grenade"))
                {
                    GrenadeText.text = SaveGame.Load<int>("Grenade").ToString();
                    GrenadeButton.GetComponent<TouchButton>().cantBeControlledDirectly = false;
                }
            }
        }

        //saveGame

        Invoke("CheckControlStatus",0.01f);
    }

    //Show and Hide Control Elements
    private void CheckControlStatus()
    {
        // Runs through Invoke 0.01 s after Start. An empty value or "Auto" hides the fire button
        // and clears isAutoControl, and only "Manual" shows it and sets isAutoControl; any other
        // value leaves both unchanged.
        if (PlayerPrefs.GetString("FireControl") == string.Empty)
        {
            fireButton.SetActive(false);
            GameLogic.Instance.isAutoControl = false;
        }

        else if (PlayerPrefs.GetString("FireControl") == "Auto")
        {
            fireButton.SetActive(false);
            GameLogic.Instance.isAutoControl = false;
        }

        else if (PlayerPrefs.GetString("FireControl") == "Manual")
        {
            fireButton.SetActive(true);
            GameLogic.Instance.isAutoControl = true;
        }

        // Values other than "on" or "off", including an unset key, leave the aim button and
        // isAiming unchanged.
        if (PlayerPrefs.GetString("ZoomButton") == "on")
        {
            aimButton.SetActive(true);
            GameLogic.Instance.isAiming = true;
        }

        else if (PlayerPrefs.GetString("ZoomButton") == "off")
        {
            aimButton.SetActive(false);
            GameLogic.Instance.isAiming = false;
        }

        // Mute "on" takes priority. Otherwise full volume is used unless "SoundStatus" is exactly
        // "TRUE"; only then is the stored "SoundVolume" applied, which PlayerPrefs returns as 0
        // when unset.
        if (PlayerPrefs.GetString("MuteButton") == "on")
        {
            AudioListener.volume = 0;
        }

        else if (PlayerPrefs.GetString("SoundStatus") != "TRUE")
        {
            AudioListener.volume = 1;

        }

        else
        {
            AudioListener.volume = PlayerPrefs.GetFloat("SoundVolume");
        }

        // UnlockLevels depends on this, so it must have run before NextLevelScreen.
        currentLevel = SceneManager.GetActiveScene().name;
    }


    void Update()
    {
        // A fraction of the maximum, e.g. 150 of 300 gives 0.5. Negative hit points leave the bar
        // at its last value.
        if (_fpsPlayer.hitPoints >= 0)
        {
            HealthFillImage.fillAmount = _fpsPlayer.hitPoints / _fpsPlayer.maximumHitPoints;
        }

        // Saved every frame while non-negative; a negative value shows an empty bar and is not
        // saved.
        if (ArmorPower >= 0)
        {
            ArmorFillImage.fillAmount = (ArmorPower / 200);
            SaveGame.Save<float>("ArmourValue", ArmorPower);
        }

        else
        {
            ArmorFillImage.fillAmount = 0;
        }

        // Invoke runs on scaled time, so at timeScale 0.2 the 0.9 s delay lasts about 4.5 real
        // seconds. The next-level branch's 1.2 s lasts about 6.
        if (GameLogic.Instance.isGameOver && !gameOver)
        {
            HideGamePlayUI();

            gameOver = true;
            MissionFailed.SetActive(true);
            Time.timeScale = 0.2f;

            // Only the crosshair Image is disabled; its object stays active.
            if(GameObject.Find("CrossHair") != null)
            {
                GameObject.Find("CrossHair").GetComponent<Image>().enabled = false;
            }

            Advertisements.Instance.ShowBanner(BannerPosition.BOTTOM);
            Invoke("GameOverScreen", 0.9f);
        }

        if (GameLogic.Instance.isNextLevel && !nextLevel)
        {
            HideGamePlayUI();
            nextLevel = true;
            missionClear.SetActive(true);

            Time.timeScale = 0.2f;

            if (GameObject.Find("CrossHair") != null)
            {
                GameObject.Find("CrossHair").GetComponent<Image>().enabled = false;
            }

            Advertisements.Instance.ShowBanner(BannerPosition.BOTTOM);

            Invoke("NextLevelScreen", 1.2f);

        }
    }




    //Hide and show gameplay UI According to the game event
    private void HideGamePlayUI()
    {
        //Game over, nextlevel
        GameObject.Find("HealthPanel").SetActive(false);
        // GameObject.Find returns only active objects, so a second call after these are
        // deactivated would return null and throw. The latches in Update keep this to one call per
        // outcome.
        GameObject.Find("CF2-Rig").SetActive(false);
        GameObject.Find("FPS Weapons").SetActive(false);
        GameObject.Find("FPS Player").GetComponent<InputControl>().enabled = false;
        GameObject.Find("FPS Player").GetComponent<FPSPlayer>().enabled = false;
        GameObject.Find("FPS Player").GetComponent<Ironsights>().enabled = false;
        GameObject.Find("FPS Camera").GetComponent<SmoothMouseLook>().enabled = false;

        // This canvas is turned on here and later destroyed by GameOverScreen or NextLevelScreen.
        GameObject.Find("HUD Navigation Canvas").GetComponent<Canvas>().enabled = true;
    }

    //Hide and show gameplay UI According to the game event
    private void ShowGamePausedUI()
    {
        // Undoes HideGamePausedUI: it re-enables the same canvases, input, player, ironsights and
        // mouse-look components, then closes the pause panel.
        GameObject.Find("HUD Navigation Canvas").GetComponent<Canvas>().enabled = true;
        GameObject.Find("GUIelements").GetComponent<Canvas>().enabled = true;
        GameObject.Find("CF2-Canvas").GetComponent<Canvas>().enabled = true;
        GameObject.Find("FPS Player").GetComponent<InputControl>().enabled = true;
        GameObject.Find("FPS Player").GetComponent<FPSPlayer>().enabled = true;
        GameObject.Find("FPS Player").GetComponent<Ironsights>().enabled = true;
        GameObject.Find("FPS Camera").GetComponent<SmoothMouseLook>().enabled = true;
        gamePauseUI.SetActive(false);
    }

    //Hide and show gameplay UI According to the game event
    private void HideGamePausedUI()
    {
        // Turns off the HUD canvases and the player input and look components, then opens the
        // pause panel. ShowGamePausedUI reverses each step.
        GameObject.Find("HUD Navigation Canvas").GetComponent<Canvas>().enabled = false;
        GameObject.Find("GUIelements").GetComponent<Canvas>().enabled = false;
        GameObject.Find("CF2-Canvas").GetComponent<Canvas>().enabled = false;
        GameObject.Find("FPS Player").GetComponent<InputControl>().enabled = false;
        GameObject.Find("FPS Player").GetComponent<FPSPlayer>().enabled = false;
        GameObject.Find("FPS Player").GetComponent<Ironsights>().enabled = false;
        GameObject.Find("FPS Camera").GetComponent<SmoothMouseLook>().enabled = false;
        gamePauseUI.SetActive(true);
    }



    //Views:

    //Game Paused
    public void GamePaused()
    {
        // Order: interstitial, click sound, HUD hidden, banner, then timeScale 0. The freeze stops
        // scaled-time logic until ResumeGame sets 1.
        Advertisements.Instance.ShowInterstitial();

        // The AudioSource is fetched from this object on every call, so one must be attached.
        _audioSource = GetComponent<AudioSource>();
        _audioSource.Play();

        HideGamePausedUI();
        Advertisements.Instance.ShowBanner(BannerPosition.BOTTOM);

        Time.timeScale = 0f;
    }



    //Game Restart and Resume
    public void GameRestart(string levelName)
    {
        // levelName must also name an active scene object whose child Texts named "ChapeterText"
        // and "ChapterDescription" supply LevelSelectScript's selected name and description. If no
        // such object exists, Find returns null and the call throws.
        Text[] texts = GameObject.Find(levelName).GetComponentsInChildren<Text>();





        foreach (Text text in texts)
        {
            if (text.name == "ChapeterText")
            {
                LevelSelectScript.SelectedLevelName = text.text;
            }

            if (text.name == "ChapterDescription")
            {
                LevelSelectScript.SelectedLevelDescription = text.text;
            }

            print(text.text);

        }

        _audioSource = GetComponent<AudioSource>();
        _audioSource.Play();

        // Time.timeScale is global and survives scene loads, so the 0 from pausing must be cleared
        // before loading.
        Time.timeScale = 1f;
        currentLevel = levelName;


            Advertisements.Instance.HideBanner();
            bl_SceneLoaderUtils.GetLoader.LoadLevel(currentLevel);
    }

    public void ResumeGame()
    {
        // Hides the banner that GamePaused showed, then restores controls and normal time.
        Advertisements.Instance.HideBanner();
        _audioSource = GetComponent<AudioSource>();
        _audioSource.Play();

        ShowGamePausedUI();
        Time.timeScale = 1f;
    }

    //Show ad then reset everythik
    public void ReturnMenu()
    {
        // The scene loader's SkipType is set to Instant before "MainMenu" is loaded, and timeScale
        // is reset first because it persists across loads.
        Advertisements.Instance.ShowInterstitial();

        _audioSource = GetComponent<AudioSource>();
        _audioSource.Play();

        currentLevel = "MainMenu";
        Time.timeScale = 1f;
        bl_SceneLoaderUtils.GetLoader.SkipType = Lovatto.SceneLoader.SceneSkipType.Instant;
        bl_SceneLoaderUtils.GetLoader.LoadLevel(currentLevel);
    }




    //Load next level
    public void NextLevel(string levelName)
    {
        // Same chapter-text lookup as GameRestart. This method does not touch Time.timeScale, so
        // the load keeps whatever scale is current.
        Text[] texts = GameObject.Find(levelName).GetComponentsInChildren<Text>();

        foreach (Text text in texts)
        {
            if (text.name == "ChapeterText")
            {
                LevelSelectScript.SelectedLevelName = text.text;
            }

            if (text.name == "ChapterDescription")
            {
                LevelSelectScript.SelectedLevelDescription = text.text;
            }

            print(text.text);
        }

        _audioSource = GetComponent<AudioSource>();
        _audioSource.Play();
        currentLevel = levelName;



            Advertisements.Instance.HideBanner();
            bl_SceneLoaderUtils.GetLoader.LoadLevel(currentLevel);
    }

    //views

    //Show Gameover Panel
    private void GameOverScreen()
    {
        // Reached through Invoke from Update. A failed level banks TotalCashReward alone, with no
        // multiplier, health bonus or level bonus.
        Destroy(GameObject.Find("HUD Navigation Canvas"));
        gameOverUI.SetActive(true);



        Advertisements.Instance.ShowInterstitial();

        totalAmount = TotalCashReward;

        TotalRewardedPanel.SetActive(true);

      

        // The count-up starts before timeScale returns to 1 in this same call, so its
        // WaitForSeconds steps run at normal speed.
        StartCoroutine(CurrencyIncrementalEffect());

        MissionFailed.SetActive(false);
        timeScale = true;
        Time.timeScale = 1f;
        // The player is looked up while still active, since Find cannot see inactive objects.
        GameObject.Find("FPS Player").SetActive(false);
    }

    //Show Nextlevel panel
    private void NextLevelScreen()
    {
        Destroy(GameObject.Find("HUD Navigation Canvas"));
        nextLevelUI.SetActive(true);
        Advertisements.Instance.ShowInterstitial();

        // The health bonus is paid only with at most one painkiller and no medikit. For example, a
        // fill of 0.63 gives healthBonus 63 and a reward of 252.
        if (numberOFPainkiller <= 1 && numberOFMedikitUsed <= 0)
        {
            healthBonus = Mathf.RoundToInt(HealthFillImage.fillAmount * 100);
            healthBonusReward = healthBonus * 4;
        }

        if (LevelBonus > 0f)
        {
            // Example: cash 500, health reward 252, level bonus 100, multiplier 1.25 gives (500 +
            // 252 + 100) × 1.25 = 1065.
            totalAmount = (TotalCashReward + healthBonusReward + LevelBonus)* rewardMultiplier;
            // The kill reward, health reward and level bonus are scaled so the breakdown matches
            // the total; TotalHeadShotReward is shown unscaled.
            TotalEnemiesKilledReward *= rewardMultiplier;
            healthBonusReward *= rewardMultiplier;
            LevelBonus *= rewardMultiplier;
        }
        else
        {
            totalAmount = (TotalCashReward + healthBonusReward) * rewardMultiplier;
            TotalEnemiesKilledReward *= rewardMultiplier;
            healthBonusReward *= rewardMultiplier;
        }
        TotalRewardedPanel.SetActive(true);

        // Uses the currentLevel set in CheckControlStatus.
        UnlockLevels();
        StartCoroutine(CurrencyIncrementalEffect());

        missionClear.SetActive(false);
        timeScale = true;
        Time.timeScale = 1f;
        GameObject.Find("FPS Player").SetActive(false);


    }

    //Core Process

    //Count up the reward, then show the details and the stars
    private IEnumerator CurrencyIncrementalEffect()
    {
        // Each pass waits DelayTime, which at the 0.004 default is under a frame, so
        // WaitForSeconds resumes about once per frame. Example: start 2, step 20, total 65 shows
        // 22, 42, 62, 82, then banks 65. If totalAmount is already at or below the start figure,
        // banking happens on the first pass and the total text is never changed.
        while (true)
        {
            yield return new WaitForSeconds(DelayTime);

            if (storeStartAmount < totalAmount)
            {
                storeStartAmount = storeStartAmount + minimumIncrementAmount;
                TotalRewardedText.text = storeStartAmount.ToString();
            }
            else
            {
                // This branch runs once: it banks, fills the breakdown, grades the stars and then
                // breaks out of the loop.
                int moneyValueUpdate = PlayerPrefs.GetInt("Money");
                // The computed reward is banked, not the shown figure with its start amount and
                // overshoot.
                moneyValueUpdate = moneyValueUpdate + (int)totalAmount;
                PlayerPrefs.SetInt("Money", moneyValueUpdate);

                IndividualRewardedPanel.SetActive(true);

                if(LevelBonus > 0)
                {
                    LevelBonusText.text = LevelBonus.ToString();
                }

                EnemyKillText.text = TotalEnemiesKilled.ToString();
                // Scaled rewards can be fractional and are rounded up, e.g. 30 × 1.25 = 37.5 shows
                // 38.
                EnemyKillRewardedText.text = (Mathf.CeilToInt(TotalEnemiesKilledReward)).ToString();
                HeadShotText.text = TotalHeadShot.ToString();
                HeadShotRewardedText.text = TotalHeadShotReward.ToString();
                print(TotalHeadShotReward);
                // healthBonus stays 0 on game over or when the bonus was not earned, which shows
                // "0" without a percent sign.
                if (healthBonus == 0)
                {
                    HealthBonusText.text = "0";
                }
                else
                {
                    HealthBonusText.text = healthBonus.ToString() + "%";
                }
                HealthBonusRewardedText.text = (Mathf.CeilToInt(healthBonusReward)).ToString();

                // Stars are graded only for a cleared level.
                if (nextLevel == true)
                {

                    ///Getting value
                    if (SaveGame.Exists("StarDictionary.txt"))
                    {
                        // The saved map replaces the field; with no save, the field keeps its
                        // initially empty map.
                        starDictionary = SaveGame.Load<Dictionary<string, int>>("StarDictionary.txt");
                    }

                    // Three stars need more than two headshots and no medikit or armor use;
                    // painkillers do not count. The value 3 is always written, even over an
                    // existing entry.
                    if (TotalHeadShot > 2 && numberOFMedikitUsed == 0 && numberOFArmorUsed == 0)
                    {

                        StartImage.sprite = ThreeStarSprite;

                        if (!starDictionary.ContainsKey(SceneManager.GetActiveScene().name))
                        {
                            starDictionary.Add(SceneManager.GetActiveScene().name, 3);
                            SaveGame.Save<Dictionary<string, int>>("StarDictionary.txt", starDictionary);
                        }
                        else
                        {
                            starDictionary.Remove(SceneManager.GetActiveScene().name);
                            starDictionary.Add(SceneManager.GetActiveScene().name, 3);
                            SaveGame.Save<Dictionary<string, int>>("StarDictionary.txt", starDictionary);
                        }
                    }
                    else
                    {

                        // Other clears branch on remaining hit points. Above 60 they earn two
                        // stars with at most one medikit and one armor use, or one star with at
                        // most two of each. A stored value is only raised, never lowered.
                        if (_fpsPlayer.hitPoints > 60)
                        {
                            if (numberOFMedikitUsed <= 1 && numberOFArmorUsed <= 1)
                            {
                                StartImage.sprite = TwoStarSprite;
                                if (!starDictionary.ContainsKey(SceneManager.GetActiveScene().name))
                                {
                                    starDictionary.Add(SceneManager.GetActiveScene().name, 2);
                                    SaveGame.Save<Dictionary<string, int>>("StarDictionary.txt", starDictionary);
                                }
                                else if (starDictionary[SceneManager.GetActiveScene().name] < 2)
                                {
                                    starDictionary.Remove(SceneManager.GetActiveScene().name);
                                    starDictionary.Add(SceneManager.GetActiveScene().name, 2);
                                    SaveGame.Save<Dictionary<string, int>>("StarDictionary.txt", starDictionary);
                                }
                            }

                            else if (numberOFMedikitUsed <= 2 && numberOFArmorUsed <= 2)
                            {
                                StartImage.sprite = SingelStarSprite;
                                if (!starDictionary.ContainsKey(SceneManager.GetActiveScene().name))
                                {
                                    starDictionary.Add(SceneManager.GetActiveScene().name, 1);
                                    SaveGame.Save<Dictionary<string, int>>("StarDictionary.txt", starDictionary);
                                }
                                else if (starDictionary[SceneManager.GetActiveScene().name] < 1)
                                {
                                    starDictionary.Remove(SceneManager.GetActiveScene().name);
                                    starDictionary.Add(SceneManager.GetActiveScene().name, 1);
                                    SaveGame.Save<Dictionary<string, int>>("StarDictionary.txt", starDictionary);
                                }
                            }
                            else
                            {
                                // Zero is written only when the scene has no entry, so an earlier
                                // better grade survives.
                                StartImage.sprite = NoStarSprite;

                                if (!starDictionary.ContainsKey(SceneManager.GetActiveScene().name))
                                {
                                    starDictionary.Add(SceneManager.GetActiveScene().name, 0);
                                    SaveGame.Save<Dictionary<string, int>>("StarDictionary.txt", starDictionary);
                                }
                            }
                        }
                        else
                        {
                            // At 60 hit points or fewer, at most two of each kit earns one star;
                            // otherwise none.
                            if (numberOFMedikitUsed <= 2 && numberOFArmorUsed <= 2)
                            {
                                StartImage.sprite = SingelStarSprite;
                                if (!starDictionary.ContainsKey(SceneManager.GetActiveScene().name))
                                {
                                    starDictionary.Add(SceneManager.GetActiveScene().name, 1);
                                    SaveGame.Save<Dictionary<string, int>>("StarDictionary.txt", starDictionary);
                                }
                                else if (starDictionary[SceneManager.GetActiveScene().name] < 1)
                                {
                                    starDictionary.Remove(SceneManager.GetActiveScene().name);
                                    starDictionary.Add(SceneManager.GetActiveScene().name, 1);
                                    SaveGame.Save<Dictionary<string, int>>("StarDictionary.txt", starDictionary);
                                }
                            }
                            else
                            {
                                StartImage.sprite = NoStarSprite;

                                if (!starDictionary.ContainsKey(SceneManager.GetActiveScene().name))
                                {
                                    starDictionary.Add(SceneManager.GetActiveScene().name, 0);
                                    SaveGame.Save<Dictionary<string, int>>("StarDictionary.txt", starDictionary);
                                }
                            }

                        }

                    }

                }
                //intermediate panel appear hide other 
                GameObject.Find("GUIelements").SetActive(false);

                // Ending the coroutine here keeps the reward from being banked twice.
                break;
            }
        }

    }

    //Load next level
    private IEnumerator LevelCoroutine()
    {
        // The loop runs once per frame until the load finishes.
        async = SceneManager.LoadSceneAsync(currentLevel);

        GameObject.Find("LoadingCanvas").GetComponent<Canvas>().enabled = true;
        Image imgLoadBar = GameObject.Find("LoadingImage").GetComponent<Image>();

        while (!async.isDone)
        {
            // Unity reports loading progress up to 0.9 before activation, so dividing by 0.9 maps
            // that stage to a full bar.
            imgLoadBar.fillAmount = async.progress / 0.9f;


			RectTransform rt = imgLoadBar.GetComponent <RectTransform>();
			// Turning the loading image 45 degrees each frame makes it spin.
			rt.Rotate (new Vector3 (0, 0, 45));

            yield return null;
        }
    }

    //unlock levels for main menu
    protected void UnlockLevels()
    {
        // Finds which world and level currentLevel names, then writes the unlock key for the
        // following level. Example: "Level1.11" matches w = 0 and l = 11 and sets "level1:12" to
        // 1. Names outside this pattern unlock nothing.
        for (int w = 0; w < LockLevel.worlds; w++)
        {
            for (int l = 1; l < LockLevel.levels; l++)
            {
                if (currentLevel == "Level" + (w + 1).ToString() + "." + l.ToString())
                {
                    worldIndex = (w + 1);
                    levelIndex = (l + 1);

                    PlayerPrefs.SetInt("level" + worldIndex.ToString() + ":" + levelIndex.ToString(), 1);
                }
            }
        }
    }

    public void ChangeSelectedWeaponImage(string weaponName)
    {
        // Matches by sprite name. If several sprites share the name the last one wins; with no
        // match the image keeps its sprite.
        foreach (Sprite weapon in weaponImageSprite)
        {
            if (weapon.name == weaponName)
            {
                weaponImage.sprite = weapon;
            }
        }
    }


    public void OnMediKit()
    {
        // Any use restores hit points to 300 and fills the bar, whatever the current health.
        int MedikitValue = SaveGame.Load<int>("Medikit");
        // Update recomputes this fill from hitPoints on every frame while they are non-negative,
        // so the value set here lasts only until then.
        HealthFillImage.fillAmount = 1;
        _fpsPlayer.hitPoints = 300;

        MedikitValue--;

        SaveGame.Save<int>("Medikit", MedikitValue);

        if (MedikitValue <= 0)
        {
            MediKitButton.interactable = false;
            MedikitText.enabled = false;
        }
        else
        {
            MedikitText.text = MedikitValue.ToString();
        }

        // Medikit uses lower the star grade and, from the first use, cancel the health bonus.
        numberOFMedikitUsed++;
    }

    public void OnPainkiller()
    {
        // As with the medikit, Update overwrites the health fill from hitPoints on the next frame.
        int PainkillerValue = SaveGame.Load<int>("Painkiller");
     

        // Only exactly 300 counts as full; otherwise 100 hit points are added, up to 300, and the
        // bar gains 0.3.
        if (_fpsPlayer.hitPoints == 300)
        {
            HealthFillImage.fillAmount = 1;
            _fpsPlayer.hitPoints = 300;
        }
            else
            {
                _fpsPlayer.hitPoints = Mathf.Min(_fpsPlayer.hitPoints + 100, 300);
                HealthFillImage.fillAmount = HealthFillImage.fillAmount + 0.3f;
            }
        
        PainkillerValue--;

        SaveGame.Save<int>("Painkiller", PainkillerValue);

        if (PainkillerValue <= 0)
        {
            PainkillerButton.interactable = false;
            PainkillerText.enabled = false;
        }
        else
        {
            PainkillerText.text = PainkillerValue.ToString();
        }

        // Only the health bonus reads this: two or more painkillers cancel it.
        numberOFPainkiller++;
    }

    public void OnArmor()
    {

        // Armor goes back to the full 200, which Update then saves every frame.
        int ArmorKitValue = SaveGame.Load<int>("Armor");
        ArmorFillImage.fillAmount = 1;
        ArmorPower = 200;

        ArmorKitValue--;

        SaveGame.Save<int>("Armor", ArmorKitValue);

        if (ArmorKitValue <= 0)
        {
            ArmorButton.interactable = false;
            ArmorText.enabled = false;
        }
        else
        {
            ArmorText.text = ArmorKitValue.ToString();
        }

        // Armor uses count against the star grade in the same way as medikits.
        numberOFArmorUsed++;
    }

    public void OnGrenade()
    {

        // Only the stored grenade count and the button state are handled here.
        int GrenadeValue = SaveGame.Load<int>("Grenade");

        GrenadeValue--;

        SaveGame.Save<int>("Grenade", GrenadeValue);

        if (GrenadeValue <= 0)
        {
            GrenadeText.enabled = false;
            GrenadeButton.GetComponent<TouchButton>().cantBeControlledDirectly = true;
        }
        else
        {
            GrenadeText.text = GrenadeValue.ToString();
        }
    }

    public void DoubleReward()
    {
        // VideoComplete is passed as the callback and receives a completion flag and the
        // advertiser name.
        Advertisements.Instance.ShowRewardedVideo(VideoComplete);
    }


    void VideoComplete(bool complete, string advertiser)
    {
        Debug.Log("Closed rewarded from: " + advertiser + " -> Completed " + complete);
        GleyMobileAds.ScreenWriter.Write("Closed rewarded from: " + advertiser + " -> Completed " + complete);
        // Without a completed video nothing is banked or doubled.
        if (complete)
        {
            
            // A count-up still running banks the doubled total; once it has banked (and shown the
            // breakdown), the second half is banked here.
            if (IndividualRewardedPanel.activeSelf)
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + (int)totalAmount);
            totalAmount = totalAmount * 2;

            // Example: a banked total of 400 adds another 400, making 800 banked, and 800 is
            // shown.
            TotalRewardedText.text = totalAmount.ToString();

            // Removing the button keeps the reward from being doubled again through it.
            GameObject.Find("2xRewardButton").SetActive(false);
        }
        else
        {
            Debug.Log("Video Not Availuable at this time");
        }
    }
}

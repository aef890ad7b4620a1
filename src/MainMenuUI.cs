/*
 * Runs the main menu and its settings dialog. Start either shows the ad-consent prompt or starts
 * ads with a bottom banner, then restores the global listener volume from saved preferences,
 * builds the tip list for the current language and may ask for a store rating. Menu buttons switch
 * between the main menu, the settings dialog and its control and audio tabs, and each tab's logic
 * method reads PlayerPrefs to redraw fill bars, percentage labels and toggle buttons. Step
 * handlers move a fill bar by 0.1 and save the value with a "TRUE" status flag; an empty
 * preference string means the setting was never chosen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using BayatGames.SaveGamePro;
using EasyMobile;
using UnityEngine.SceneManagement;

public class MainMenuUI : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start; a later copy that finds a different instance already assigned destroys
    /// its own GameObject instead of replacing it.
    /// </summary>
    public static MainMenuUI Instance { get; private set; }

    public GameObject settingDialog, controlDialog, audioDialog ;
    public GameObject[] menuButtons;
    public Button controlButton, playButton;
    public EventSystem eventSystem;
    /// <summary>
    /// Handlers pick bars by GameObject name: "SenstivityFillImage", "MusicFillImage" or
    /// "SoundFillImage". A bar's fillAmount (0 to 1) is the stored setting, and bars with other
    /// names are skipped.
    /// </summary>
    public Image[] fillImage;

    public Text fireControlText, senstivityAmmountText , musicVolumeText , soundVolumeText;

    public Button senstivityBackwardControlButton, senstivityForwardControlButton,zoomControlButton , muteAllAudioButton,
        musicBackwardControlButton, musicForwardControlButton, soundBackwardControlButton, soundForwardControlButton;

    public AudioSource ButtonClickAudioSource;
    public AudioClip ButtonClickSound;

    public GameObject LocalizationPanel , TopPanel , ConsentObject;

    public Texture2D shareImage;
    
    /// <summary>
    /// Static, so it outlives this scene; UpdateLocalization clears and refills it and also writes
    /// it to a save file.
    /// </summary>
    public static List<string> CurrentCountryLocalizeTipsList = new List<string>();

    /// <summary>
    /// Each entry contains a language name; UpdateLocalization keeps the entries that contain the
    /// current language and removes that name from them.
    /// </summary>
    public string[] TipsLocalizationArrary;

    public GameObject GameTitleText;

    private bool IsClearPrefs;

    private void Start()
    {
        // Without stored consent, ads are neither initialized nor shown until SetUserConsent or
        // SetRandomConsent runs.
        if (Advertisements.Instance.UserConsentWasSet() == false)
        {
            // Show ConsentDialog 
            ConsentObject.SetActive(true);
            GameTitleText.SetActive(false);
        }
        else
        {
            ConsentObject.SetActive(false);
			GameTitleText.SetActive(true);
            Advertisements.Instance.Initialize();
            Advertisements.Instance.ShowBanner(BannerPosition.BOTTOM, BannerType.SmartBanner);
        }

        // Set this MainMenu script as a singleton
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            Instance = this;
        }

        // On first launch zoom is stored as "on", so ControlTabLogic and ZoomControl start from a
        // known value.
        if (PlayerPrefs.GetString("ZoomButton") == string.Empty)
            PlayerPrefs.SetString("ZoomButton", "on");

        // Mute wins. Otherwise the saved music volume is used only after a music step has set
        // MusicStatus to "TRUE"; before that the volume is 1. Example: MuteButton "off",
        // MusicStatus "TRUE", MusicVolume 0.4 gives volume 0.4.
        if (PlayerPrefs.GetString("MuteButton") == "on")
            AudioListener.volume = 0;
        else if (PlayerPrefs.GetString("MusicStatus") != "TRUE")
            AudioListener.volume = 1;
        else
            AudioListener.volume = PlayerPrefs.GetFloat("MusicVolume");

        UpdateLocalization();
        
        // A rating is requested only when the install delay and the cooling-off period both report
        // 0 and the plugin says a request is allowed. If requests are already disabled,
        // DisableRatingRequest is called.
        var isRatingDone = StoreReview.IsRatingRequestDisabled();

        if (!isRatingDone)
        {
            if ((StoreReview.GetRemainingDelayAfterInstallation() == 0 && StoreReview.GetRemainingCoolingOffDays() == 0 && StoreReview.CanRequestRating() == true))
            {
                StoreReview.RequestRating();
            }
        }
        else
            StoreReview.DisableRatingRequest();
        
    }

    /// <summary>
    /// Public, so a language change can rebuild the list. Contains and Replace match exactly and
    /// case-sensitively, and Replace removes every occurrence of the language name. Example: with
    /// the current language "English", the entry "EnglishKeep moving" becomes "Keep moving".
    /// </summary>
    public void UpdateLocalization()
    {
        CurrentCountryLocalizeTipsList.Clear();

        for (var i = 0; i < TipsLocalizationArrary.Length; i++)
        {
            if (TipsLocalizationArrary[i].Contains(I2.Loc.LocalizationManager.CurrentLanguage))
                CurrentCountryLocalizeTipsList.Add(TipsLocalizationArrary[i].Replace(I2.Loc.LocalizationManager.CurrentLanguage, string.Empty));
        }

        // Saved through SaveGamePro under this file name, so other code can load the list without
        // this object.
        SaveGame.Save<List<string>>("CountryLocalizeTipsList.txt", CurrentCountryLocalizeTipsList);

        Debug.Log("Selected Localization Tips List " + CurrentCountryLocalizeTipsList.Count);
    }

    /// <summary>
    /// The click is started just before the scene loads. The scene name must be in the build
    /// settings.
    /// </summary>
    public void GameStart()
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        SceneManager.LoadScene("LevelScreen1");
    }

    /// <summary>
    /// Opens the developer's store page in the system browser or store app.
    /// </summary>
    public void MoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=TordeNex");
    }

    /// <summary>
    /// Hides the title, top panel, language panel and every menu button, and shows the settings
    /// dialog. BackToMenu leaves controlDialog active, so the dialog opens on the control tab, and
    /// ControlTabLogic fills that tab.
    /// </summary>
    public void GameSetting()
    {
        GameTitleText.SetActive(false);
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        TopPanel.SetActive(false);
        LocalizationPanel.SetActive(false);
        settingDialog.SetActive(true);
        foreach (GameObject menuButton in menuButtons)
        {
            menuButton.SetActive(false);
        }

            // Moves event-system focus to the control tab button for keyboard or gamepad
            // navigation.
            controlButton.Select();
        ControlTabLogic();

        
    }

    /// <summary>
    /// The sensitivity bar shows 0.5 until a step has saved AimSenstivityStatus "TRUE"; then it
    /// shows the saved value and its percentage. Example: a saved 0.7 shows "70%" and leaves both
    /// step buttons as they were.
    /// </summary>
    void ControlTabLogic()
    {
        
        if (!PlayerPrefs.GetString("AimSenstivityStatus").Contains("TRUE"))
        {
            foreach(var ImageFill in fillImage)
            {
                if (ImageFill.name == "SenstivityFillImage")
                {
                    ImageFill.fillAmount = 0.5f;
                }
            }
        }
        else
        {
            foreach (var ImageFill in fillImage)
            {
                if (ImageFill.name == "SenstivityFillImage")
                {
                    ImageFill.fillAmount = PlayerPrefs.GetFloat("AimSenstivity");
                    senstivityAmmountText.text = Mathf.Round(ImageFill.fillAmount * 100) + "%";

                    // The lower limit is 10%, not 0: BackButton disables itself on reaching 10, so
                    // a saved value sits at about 0.1 or above.
                    if(ImageFill.fillAmount <= 0.1f)
                        senstivityBackwardControlButton.interactable = false;

                    // Image.fillAmount is clamped to 0..1, so the top value after upward steps is
                    // exactly 1 and this equality holds.
                    if(ImageFill.fillAmount == 1)
                        senstivityForwardControlButton.interactable = false;

                }
            }
        }

        // An empty FireControl shows "AUTO", the default that ResetControlSetting also stores.
        if(PlayerPrefs.GetString("FireControl") == string.Empty)
        {
            fireControlText.text = "AUTO";
        }
        else
        {
            fireControlText.text = PlayerPrefs.GetString("FireControl").ToUpper();
        }

		//Zoom button control in on or off
		if(PlayerPrefs.GetString("ZoomButton") == "on")
        {
            var colors = zoomControlButton.colors;
            colors.normalColor = Color.green;
            zoomControlButton.colors = colors;
        
            // GameObject.Find only returns active objects, so the "ZoomButtonText" label must be
            // active in the scene when this runs.
            GameObject.Find("ZoomButtonText").GetComponent<Text>().text = "ON";
        }
        else if (PlayerPrefs.GetString("ZoomButton") == "off")
        {
            var colors = zoomControlButton.colors;
            colors.normalColor = Color.gray;
            zoomControlButton.colors = colors;

            GameObject.Find("ZoomButtonText").GetComponent<Text>().text = "OFF";

        }

    }

    /// <summary>
    /// Same pattern as the sensitivity bar, but the default for sound and music is full (1, "100%")
    /// until their status flag reads "TRUE".
    /// </summary>
    void AudioTabLogic()
    {
        if (!PlayerPrefs.GetString("SoundStatus").Contains("TRUE"))
        {
            print(PlayerPrefs.GetString("SoundStatus"));

            foreach (var ImageFill in fillImage)
            {
                if (ImageFill.name == "SoundFillImage")
                {
                    ImageFill.fillAmount = 1;
                    soundVolumeText.text = Mathf.Round(ImageFill.fillAmount * 100) + "%";
                }
            }
        }
        else
        {
            foreach (var ImageFill in fillImage)
            {
                if (ImageFill.name == "SoundFillImage")
                {
                    ImageFill.fillAmount = PlayerPrefs.GetFloat("SoundVolume");
                    soundVolumeText.text = Mathf.Round(ImageFill.fillAmount * 100) + "%";

                    // As for sensitivity, 0.1 and 1 are the end stops where the step buttons turn
                    // off.
                    if (ImageFill.fillAmount <= 0.1f)
                        soundBackwardControlButton.interactable = false;

                    if (ImageFill.fillAmount == 1)
                        soundForwardControlButton.interactable = false;

                }
            }
        }

        if (!PlayerPrefs.GetString("MusicStatus").Contains("TRUE"))
        {
            print(PlayerPrefs.GetString("MusicStatus"));

            foreach (var ImageFill in fillImage)
            {
                if (ImageFill.name == "MusicFillImage")
                {
                    ImageFill.fillAmount = 1;
                    musicVolumeText.text = Mathf.Round(ImageFill.fillAmount * 100) + "%";
                }
            }
        }
        else
        {
            foreach (var ImageFill in fillImage)
            {
                if (ImageFill.name == "MusicFillImage")
                {
                    ImageFill.fillAmount = PlayerPrefs.GetFloat("MusicVolume");
                    musicVolumeText.text = Mathf.Round(ImageFill.fillAmount * 100) + "%";

                    if (ImageFill.fillAmount <= 0.1f)
                        musicBackwardControlButton.interactable = false;

                    if (ImageFill.fillAmount == 1)
                        musicForwardControlButton.interactable = false;

                }
            }
        }

        // Audio on is drawn in the RGBA of Color.yellow and muted in gray. With an empty
        // MuteButton neither branch runs and the button keeps its scene colour.
        if (PlayerPrefs.GetString("MuteButton") == "off")
        {
            var colors = muteAllAudioButton.colors;
            colors.normalColor = new Color(1f, 0.92f , 0.016f , 1f);
            muteAllAudioButton.colors = colors;
        
            GameObject.Find("MuteButtonText").GetComponent<Text>().text = "AUDIO ON";
        }
        else if (PlayerPrefs.GetString("MuteButton") == "on")
        {
            var colors = muteAllAudioButton.colors;
            colors.normalColor = Color.gray;
            muteAllAudioButton.colors = colors;
            
            GameObject.Find("MuteButtonText").GetComponent<Text>().text = "MUTE";
        }
    }

    /// <summary>
    /// Shows the control tab, hides the audio tab and redraws the control tab from saved
    /// preferences.
    /// </summary>
    public void ControlTabButton()
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        controlDialog.SetActive(true);
        audioDialog.SetActive(false);
        ControlTabLogic();
    }

    /// <summary>
    /// Shows the audio tab, hides the control tab and redraws the audio tab from saved preferences.
    /// </summary>
    public void AudioTabButton()
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        controlDialog.SetActive(false);
        audioDialog.SetActive(true);
        AudioTabLogic();
    }

    /// <summary>
    /// Steps the given bar down by 0.1, re-enables its forward button, updates the label and saves
    /// the value with a "TRUE" status. Example: 0.2 becomes 0.1, rounds to 10, and the back button
    /// turns off.
    /// </summary>
    public void BackButton(Image fillImageTye)
    {
        switch (fillImageTye.name)
        {
            case "SenstivityFillImage":
                fillImageTye.fillAmount -= 0.1f;
                // Repeated float steps are not exact (0.3 - 0.1 is slightly below 0.2), so the
                // percentage is rounded before the label and the 10 check.
                var finalAmount = Mathf.Round(fillImageTye.fillAmount * 100);

                if (finalAmount == 10)
                    senstivityBackwardControlButton.interactable = false;
                senstivityForwardControlButton.interactable = true;

                senstivityAmmountText.text = finalAmount + "%";
                PlayerPrefs.SetFloat("AimSenstivity", fillImageTye.fillAmount);
                // The status flag tells ControlTabLogic to show the saved value instead of the 0.5
                // default.
                PlayerPrefs.SetString("AimSenstivityStatus", "TRUE");
                break;
            case "MusicFillImage":
                fillImageTye.fillAmount -= 0.1f;
                finalAmount = Mathf.Round(fillImageTye.fillAmount * 100);
                // Music drives the global listener volume, so lowering it also quietens sound
                // effects. The sound slider only saves its value. Mute keeps the volume at 0.
                if (PlayerPrefs.GetString("MuteButton") != "on")
                    AudioListener.volume = fillImageTye.fillAmount;

                if (finalAmount == 10)
                    musicBackwardControlButton.interactable = false;
                musicForwardControlButton.interactable = true;

                musicVolumeText.text = finalAmount + "%";
                PlayerPrefs.SetFloat("MusicVolume", fillImageTye.fillAmount);
                PlayerPrefs.SetString("MusicStatus", "TRUE");
                break;
            // The sound level is only saved and drawn here; AudioListener.volume is not changed.
            case "SoundFillImage":
                fillImageTye.fillAmount -= 0.1f;
                finalAmount = Mathf.Round(fillImageTye.fillAmount * 100);

                if (finalAmount == 10)
                    soundBackwardControlButton.interactable = false;
                soundForwardControlButton.interactable = true;

                soundVolumeText.text = finalAmount + "%";
                PlayerPrefs.SetFloat("SoundVolume", fillImageTye.fillAmount);
                PlayerPrefs.SetString("SoundStatus", "TRUE");
                break;
            default:
                break;
        }
       
    }

    /// <summary>
    /// Mirrors BackButton: steps up by 0.1, disables forward when the rounded percentage reaches
    /// 100, re-enables back and saves the value with a "TRUE" status. Example: 0.9 becomes 1.0,
    /// shows "100%", and forward turns off.
    /// </summary>
    public void ForwardButton(Image fillImageTye)
    {
        switch (fillImageTye.name)
        {
            case "SenstivityFillImage":
                fillImageTye.fillAmount += 0.1f;
               var finalAmount = Mathf.Round(fillImageTye.fillAmount * 100);

               if(finalAmount == 100)
                    senstivityForwardControlButton.interactable = false;
                senstivityBackwardControlButton.interactable = true;

                senstivityAmmountText.text = finalAmount + "%";
                PlayerPrefs.SetFloat("AimSenstivity", fillImageTye.fillAmount);
                PlayerPrefs.SetString("AimSenstivityStatus","TRUE");
                break;
            case "MusicFillImage":
                fillImageTye.fillAmount += 0.1f;
                finalAmount = Mathf.Round(fillImageTye.fillAmount * 100);
                // The mute rule is the same as in BackButton: while muted, only the saved value
                // changes.
                if (PlayerPrefs.GetString("MuteButton") != "on")
                    AudioListener.volume = fillImageTye.fillAmount;

                if (finalAmount == 100)
                    musicForwardControlButton.interactable = false;
                musicBackwardControlButton.interactable = true;

                musicVolumeText.text = finalAmount + "%";
                PlayerPrefs.SetFloat("MusicVolume", fillImageTye.fillAmount);
                PlayerPrefs.SetString("MusicStatus", "TRUE");
                break;
            case "SoundFillImage":
                fillImageTye.fillAmount += 0.1f;
                finalAmount = Mathf.Round(fillImageTye.fillAmount * 100);

                if (finalAmount == 100)
                    soundForwardControlButton.interactable = false;
                soundBackwardControlButton.interactable = true;

                soundVolumeText.text = finalAmount + "%";
                PlayerPrefs.SetFloat("SoundVolume", fillImageTye.fillAmount);
                PlayerPrefs.SetString("SoundStatus", "TRUE");
                break;
            default:
                break;
        }
       

    }

    /// <summary>
    /// Two-state toggle: empty or "Auto" becomes "Manual", and "Manual" becomes "Auto". An empty
    /// value is shown as AUTO, so the first press goes to MANUAL.
    /// </summary>
    public void ConditionalForwardButton(Text conditionText)
    {
        if(PlayerPrefs.GetString("FireControl") == string.Empty)
        {
            conditionText.text = "MANUAL";
            PlayerPrefs.SetString("FireControl", "Manual");
        }
        else if (PlayerPrefs.GetString("FireControl") == "Manual")
        {
            conditionText.text = "AUTO";
            PlayerPrefs.SetString("FireControl", "Auto");
        }
        else if(PlayerPrefs.GetString("FireControl") == "Auto")
        {
            conditionText.text = "MANUAL";
            PlayerPrefs.SetString("FireControl", "Manual");
        }
    }

    /// <summary>
    /// Goes through the same two-state cycle as ConditionalForwardButton, because there are only
    /// two fire modes.
    /// </summary>
    public void ConditionalBackwordButton(Text conditionText)
    {
        if (PlayerPrefs.GetString("FireControl") == string.Empty)
        {
            conditionText.text = "MANUAL";
            PlayerPrefs.SetString("FireControl", "Manual");
        }
        else if (PlayerPrefs.GetString("FireControl") == "Manual")
        {
            conditionText.text = "AUTO";
            PlayerPrefs.SetString("FireControl", "Auto");
        }
        else if (PlayerPrefs.GetString("FireControl") == "Auto")
        {
            conditionText.text = "MANUAL";
            PlayerPrefs.SetString("FireControl", "Manual");
        }
    }

    /// <summary>
    /// Cycles zoom empty→on, on→off, off→on, colouring the button green for on and gray for off and
    /// updating the "ZoomButtonText" label.
    /// </summary>
    public void ZoomControl(Button button)
    {
        if (PlayerPrefs.GetString("ZoomButton") == string.Empty)
        {
            PlayerPrefs.SetString("ZoomButton", "on");

            var colors = button.colors;
            colors.normalColor = Color.green;
            button.colors = colors;

            GameObject.Find("ZoomButtonText").GetComponent<Text>().text = "ON";
        }
        else if (PlayerPrefs.GetString("ZoomButton") == "on")
        {
            PlayerPrefs.SetString("ZoomButton", "off");

            var colors = button.colors;
            colors.normalColor = Color.gray;
            button.colors = colors;

            GameObject.Find("ZoomButtonText").GetComponent<Text>().text = "OFF";
        }
        else if (PlayerPrefs.GetString("ZoomButton") == "off")
        {
            PlayerPrefs.SetString("ZoomButton", "on");

            var colors = button.colors;
            colors.normalColor = Color.green;
            button.colors = colors;

            GameObject.Find("ZoomButtonText").GetComponent<Text>().text = "ON";
        }
    }

    /// <summary>
    /// Cycles mute empty→on, on→off, off→on. Muting sets the listener volume to 0, and unmuting
    /// sets it to 1.
    /// </summary>
    public void MuteAllSound(Button button)
    {
        print(PlayerPrefs.GetString("MuteButton"));
        if (PlayerPrefs.GetString("MuteButton") == string.Empty)
        {
            AudioListener.volume = 0;
            PlayerPrefs.SetString("MuteButton", "on");

            var colors = button.colors;
            colors.normalColor = Color.gray;
            button.colors = colors;

            GameObject.Find("MuteButtonText").GetComponent<Text>().text = "MUTE";
        }
        else if (PlayerPrefs.GetString("MuteButton") == "on")
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetString("MuteButton", "off");

            var colors = button.colors;
            colors.normalColor = new Color(1f, 0.92f, 0.016f, 1f);
            button.colors = colors;

            GameObject.Find("MuteButtonText").GetComponent<Text>().text = "AUDIO ON";
        }
        else if (PlayerPrefs.GetString("MuteButton") == "off")
        {
            AudioListener.volume = 0;
            PlayerPrefs.SetString("MuteButton", "on");

            var colors = button.colors;
            colors.normalColor = Color.gray;
            button.colors = colors;

            GameObject.Find("MuteButtonText").GetComponent<Text>().text = "MUTE";
        }
    }

    /// <summary>
    /// Sets zoom off, fire mode Auto and sensitivity 0.5 (label 50%) with both sensitivity step
    /// buttons enabled, updating the bars and labels without redrawing the tab.
    /// </summary>
    public void ResetControlSetting()
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        PlayerPrefs.SetString("ZoomButton", "off");
        var colors = zoomControlButton.colors;
        colors.normalColor = Color.gray;
        zoomControlButton.colors = colors;
        GameObject.Find("ZoomButtonText").GetComponent<Text>().text = "OFF";

        fireControlText.text = "AUTO";
        PlayerPrefs.SetString("FireControl", "Auto");

        PlayerPrefs.SetFloat("AimSenstivity", 0.5f);

        foreach (var ImageFill in fillImage)
        {
            if (ImageFill.name == "SenstivityFillImage")
            {
                ImageFill.fillAmount = 0.5f;
                senstivityAmmountText.text = Mathf.Round(50) + "%";
                senstivityBackwardControlButton.interactable = senstivityForwardControlButton.interactable = true;
            }
        }

    }

    /// <summary>
    /// Unmutes at volume 1 and sets music and sound to 1. At 100% only the back buttons stay
    /// enabled, which matches the limits used by ForwardButton.
    /// </summary>
    public void ResetAudioSetting()
    {
        AudioListener.volume = 1;
        PlayerPrefs.SetString("MuteButton", "off");
        var colors = muteAllAudioButton.colors;
        colors.normalColor = new Color(1f, 0.92f, 0.016f, 1f);
        muteAllAudioButton.colors = colors;
        GameObject.Find("MuteButtonText").GetComponent<Text>().text = "AUDIO ON";
        
        PlayerPrefs.SetFloat("MusicVolume", 1);
        foreach (var ImageFill in fillImage)
        {
            if (ImageFill.name == "MusicFillImage")
            {
                ImageFill.fillAmount = 1;
                musicVolumeText.text = Mathf.Round(100) + "%";
                musicBackwardControlButton.interactable = true;
                musicForwardControlButton.interactable = false;
            }
        }

        PlayerPrefs.SetFloat("SoundVolume", 1);
        foreach (var ImageFill in fillImage)
        {
            if (ImageFill.name == "SoundFillImage")
            {
                ImageFill.fillAmount = 1;
                soundVolumeText.text = Mathf.Round(100) + "%";
                soundBackwardControlButton.interactable = true;
                soundForwardControlButton.interactable = false;
            }
        }
    }

    /// <summary>
    /// Undoes GameSetting: shows the panels, menu buttons and title, and hides the settings dialog.
    /// The control tab stays active so the next GameSetting opens on it.
    /// </summary>
    public void BackToMenu()
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        TopPanel.SetActive(true);
        LocalizationPanel.SetActive(true);
        settingDialog.SetActive(false);
        controlDialog.SetActive(true);
        audioDialog.SetActive(false);
        foreach (GameObject menuButton in menuButtons)
        {
            menuButton.SetActive(true);
        }

        // Moves event-system focus back to the play button.
        playButton.Select();
        GameTitleText.SetActive(true);
    }

    /// <summary>
    /// Application.Quit has no effect when running in the Editor.
    /// </summary>
    void exit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Opens the game's store page so the player can rate it.
    /// </summary>
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.tordenex.critical.sniper.shoot.FPS");
    }

    /// <summary>
    /// Passes shareImage to the native share sheet with a message that holds the store link; the
    /// last argument is empty.
    /// </summary>
    public void ShareNative()
    {
        EasyMobile.Sharing.ShareTexture2D(shareImage, "Image", "Download Amazing Sniper from the play-Store\n" +
            "https://play.google.com/store/apps/details?id=com.tordenex.critical.sniper.shoot.FPS", string.Empty);
    }

    /// <summary>
    /// Stores consent as granted, initializes ads, closes the prompt and shows the title.
    /// </summary>
    public void SetUserConsent()
    {
         Advertisements.Instance.SetUserConsent (true);
         Advertisements.Instance.Initialize ();
        ConsentObject.SetActive(false);
		GameTitleText.SetActive(true);
    }

    /// <summary>
    /// Stores consent as refused, still initializes ads, then closes the prompt and shows the
    /// title.
    /// </summary>
    public void SetRandomConsent()
    {
         Advertisements.Instance.SetUserConsent (false);
         Advertisements.Instance.Initialize ();
        ConsentObject.SetActive(false);
		GameTitleText.SetActive(true);
    }

}

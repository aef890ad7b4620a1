/*
 * Lets the player step through seven languages with left and right arrow buttons, keeping the
 * chosen index in the static countryLanguageCounter and in PlayerPrefs. Start restores the saved
 * index and sets which arrows can be used. Each arrow press moves the index and shows the display
 * name in uppercase. It then switches the I2 localization language when that language exists,
 * refreshes the main menu through MainMenuUI.Instance, and saves both the index and the shown
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountryLocalization : MonoBehaviour
{
    public static int countryLanguageCounter;
    public Button leftArrowButton, rightArrowButton;
    private const int TotalCountriesLanguage = 7;
    public Text countryLaunguageText;
    /// <summary>
    /// Display names; must stay index-aligned with languageNames, the I2 language names.
    /// </summary>
    private string[] countryLaunguage = new string[] { "English", "français", "Deutschland", "italiano", "日本", "РУССКИЙ", "Español" };
    private string[] languageNames = new string[] { "English", "French", "German", "Italian", "Japanese", "Russian", "Spanish" };
    public MainMenuUI MaineMenuScript;

    void Start()
    {
        // PlayerPrefs returns 0 when the key was never saved, so a first launch starts on index 0,
        // the first entry.
        countryLanguageCounter = PlayerPrefs.GetInt("CountryCounter");

        // Only the two ends change the arrows here; an index in between keeps whatever
        // interactable state the buttons already have.
        if (countryLanguageCounter <= 0)
        {
            leftArrowButton.interactable = false;
            rightArrowButton.interactable = true;
        }

        if (countryLanguageCounter >= countryLaunguage.Length-1)
        {
            rightArrowButton.interactable = false;
            leftArrowButton.interactable = true;
        }

        // Shows the name saved by the last arrow press; it was stored before ToUpper, so it
        // appears in its original case.
        if (PlayerPrefs.GetString("Country") != string.Empty)
        {
            countryLaunguageText.text = PlayerPrefs.GetString("Country");
        }
    }

    public void RightSelectionButton()
    {
        if (countryLanguageCounter >= countryLaunguage.Length - 1)
        {
            countryLanguageCounter--;
        }
        else
        {
            countryLanguageCounter++;
        }

        leftArrowButton.interactable = true;


        string displayName = countryLaunguage[countryLanguageCounter];
        countryLaunguageText.text = displayName.ToUpper();

        string selectedLanguageName = languageNames[countryLanguageCounter];
        Debug.Log("Country Name " + selectedLanguageName);
        // The language is switched only when I2 reports it, so a missing language leaves the
        // previous one active while the label still changes.
        if (I2.Loc.LocalizationManager.HasLanguage(selectedLanguageName, true, true, true))
        {
            I2.Loc.LocalizationManager.CurrentLanguage = selectedLanguageName;
        }

        Debug.Log("Current Language " + I2.Loc.LocalizationManager.CurrentLanguage);

        // Worked example: from index 5 a right press gives 6, shows ESPAÑOL and selects Spanish;
        // since 6 equals TotalCountriesLanguage - 1, the right arrow is disabled.
        if (countryLanguageCounter == TotalCountriesLanguage - 1)
        {
          rightArrowButton.interactable = false;
        }

        //This Will Update The Main Menu On Change Laungauge
        MainMenuUI.Instance.UpdateLocalization();

        // Saved last so the next Start restores this index and label.
        PlayerPrefs.SetString("Country", displayName);
        PlayerPrefs.SetInt("CountryCounter", countryLanguageCounter);
    }

    /// <summary>
    /// Mirror of RightSelectionButton: index 0 is the lower end, where the left arrow is turned
    /// off.
    /// </summary>
    public void LeftSelectionButton()
    {
        if (countryLanguageCounter <= 0)
        {
            countryLanguageCounter++;
        }
        else
        {
            countryLanguageCounter--;
        }
        rightArrowButton.interactable = true;

        string displayName = countryLaunguage[countryLanguageCounter];
        countryLaunguageText.text = displayName.ToUpper();

        string selectedLanguageName = languageNames[countryLanguageCounter];
        Debug.Log("Country Name " + selectedLanguageName);
        if (I2.Loc.LocalizationManager.HasLanguage(selectedLanguageName, true, true, true))
        {
            I2.Loc.LocalizationManager.CurrentLanguage = selectedLanguageName;
        }

        Debug.Log("Current Language " + I2.Loc.LocalizationManager.CurrentLanguage);

        if (countryLanguageCounter == 0)
        {
            leftArrowButton.interactable = false;
        }

        MainMenuUI.Instance.UpdateLocalization();

        PlayerPrefs.SetString("Country", displayName);
        PlayerPrefs.SetInt("CountryCounter", countryLanguageCounter);
    }
}

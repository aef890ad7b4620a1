/*
 * Drives the main-menu store. Opening the money or gold panels hides the start-screen controls,
 * and the back button closes one layer at a time. Purchase buttons pass package names to
 * IAPManager, which updates PlayerPrefs and calls back here to refresh the Gold and Money labels.
 * Both balances are stored in PlayerPrefs and are seeded when they read 0. A fully watched
 * rewarded video adds five gold.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Purchasing;

public class StoreManager : MonoBehaviour
{

    public GameObject MoneyStorePanel;
    public GameObject GoldStorePanel;
    public GameObject GameStartPanel;
    public GameObject GunDetailPanel;
    public GameObject StorePanel;
    public GameObject BackButton;
    public GameObject LocalizationPanel;
    public GameObject StoreButtonObject;
    public GameObject FreeGoldButtonObject;
    public AudioClip ButtonClickSound;
    public AudioSource ButtonClickAudioSource;

    public Text GoldText;
    public Text MoneyText;

    public GameObject GameTitleText;

    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 for a missing key, so any stored 0 counts as unset and is replaced by
        // the starting 50 gold.
        if (PlayerPrefs.GetInt("Gold") == 0)
        {
            PlayerPrefs.SetInt("Gold", 50); //starting Gold Value
            GoldText.text = PlayerPrefs.GetInt("Gold").ToString();
        }
        else
        {
            GoldText.text = PlayerPrefs.GetInt("Gold").ToString();
        }

        // Money follows the same rule: a balance of 0 is reset to 5000.
        if (PlayerPrefs.GetInt("Money") == 0)
        {
            PlayerPrefs.SetInt("Money", 5000);  //starting Money Value
            MoneyText.text = PlayerPrefs.GetInt("Money").ToString();
        }
        else
        {
            MoneyText.text = PlayerPrefs.GetInt("Money").ToString();
        }
    }

    public void OpenMoneyStore()
    {
        MoneyStorePanel.SetActive(true);
        GoldStorePanel.SetActive(false);

        ToggelingStoreUIElements();

        GameTitleText.SetActive(false);
    }

    public void OpenGoldStore()
    {
        GoldStorePanel.SetActive(true);
        MoneyStorePanel.SetActive(false);

        ToggelingStoreUIElements();

        GameTitleText.SetActive(false);
    }

    public void OpenStorePanel()
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        StorePanel.SetActive(true);

        ToggelingStoreUIElements();

        GameTitleText.SetActive(false);

    }

    public void GetFreeGold()
    {

        // The result arrives later through the VideoComplete callback.
        Advertisements.Instance.ShowRewardedVideo(VideoComplete);
    }

    private void VideoComplete(bool complete, string advertiser)
    {
        Debug.Log("Closed rewarded from: " + advertiser + " -> Completed " + complete);
        GleyMobileAds.ScreenWriter.Write("Closed rewarded from: " + advertiser + " -> Completed " + complete);

        // Only a completed video grants gold. For example, 50 stored gold becomes 55, and the
        // label is refreshed from PlayerPrefs.
        if (complete)
        {
            int GoldVol = PlayerPrefs.GetInt("Gold");
            GoldVol = GoldVol + 5;
            PlayerPrefs.SetInt("Gold", GoldVol);

            GoldText.text = PlayerPrefs.GetInt("Gold").ToString();

        }
        else
        {
            Debug.Log("Video Not Availuable at this time");
        }
    }

    /// <summary>
    /// Each press closes one layer. The gun detail panel is checked first, then the money and gold
    /// panels, and otherwise the store returns to the start screen.
    /// </summary>
    public void BackToStore()
    {
        if (GunDetailPanel.activeSelf)
        {
            ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
            GunDetailPanel.SetActive(false);
            GameTitleText.SetActive(false);
        }
        else if (GoldStorePanel.activeSelf || MoneyStorePanel.activeSelf)
        {
            // With the store parent open, only the sub-panels close so the store stays visible. If
            // a sub-panel was opened without the parent, the whole store is left.
            if (StorePanel.activeSelf)
            {
                ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
                GoldStorePanel.SetActive(false);
                MoneyStorePanel.SetActive(false);
                GameTitleText.SetActive(false);

            }
            else
            {
                BackToPriviousScreen();
                GameTitleText.SetActive(true);
            }

        }
        else
        {
            BackToPriviousScreen();
            GameTitleText.SetActive(true);
        }
    }

    /// <summary>
    /// Undoes ToggelingStoreUIElements and also closes all three store panels. The caller shows the
    /// title again.
    /// </summary>
    private void BackToPriviousScreen()
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        //Going back to gsme start screen
        GameStartPanel.SetActive(true);
        BackButton.SetActive(false);
        FreeGoldButtonObject.SetActive(true);
        LocalizationPanel.SetActive(true);
        StoreButtonObject.SetActive(true);

        //closing store parenet
        MoneyStorePanel.SetActive(false);
        GoldStorePanel.SetActive(false);
        StorePanel.SetActive(false);
    }



    /// <summary>
    /// Hides the start panel and the free gold, localization and store buttons, and shows the back
    /// button. All three open methods call it.
    /// </summary>
    private void ToggelingStoreUIElements()
    {
        GameStartPanel.SetActive(false);
        BackButton.SetActive(true);
        FreeGoldButtonObject.SetActive(false);
        LocalizationPanel.SetActive(false);
        StoreButtonObject.SetActive(false);
    }

    /// <summary>
    /// Only the seven listed package names are forwarded. They match the cases IAPManager.BuyGold
    /// accepts, and any other name is ignored after the click sound plays.
    /// </summary>
    public void GetGold(string goldPackages)
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        switch (goldPackages)
        {
            case "50G_Gold":
                IAPManager.Instance.BuyGold(goldPackages);
                break;
            case "120G_Gold":
                IAPManager.Instance.BuyGold(goldPackages);
                break;
            case "250G_Gold":
                IAPManager.Instance.BuyGold(goldPackages);
                break;
            case "500G_Gold":
                IAPManager.Instance.BuyGold(goldPackages);
                break;
            case "1000G_Gold":
                IAPManager.Instance.BuyGold(goldPackages);
                break;
            case "1500G_Gold":
                IAPManager.Instance.BuyGold(goldPackages);
                break;
            case "2500G_Gold":
                IAPManager.Instance.BuyGold(goldPackages);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Money packages use the same filter, matching the names IAPManager.BuyMoney accepts.
    /// </summary>
    public void GetMoney(string moneyPackages)
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        switch (moneyPackages)
        {
            case "10K_Money":
                IAPManager.Instance.BuyMoney(moneyPackages);
                break;
            case "30K_Money":
                IAPManager.Instance.BuyMoney(moneyPackages);
                break;
            case "80K_Money":
                IAPManager.Instance.BuyMoney(moneyPackages);
                break;
            case "150K_Money":
                IAPManager.Instance.BuyMoney(moneyPackages);
                break;
            case "270K_Money":
                IAPManager.Instance.BuyMoney(moneyPackages);
                break;
            case "460K_Money":
                IAPManager.Instance.BuyMoney(moneyPackages);
                break;
            case "700K_Money":
                IAPManager.Instance.BuyMoney(moneyPackages);
                break;
            default:
                break;
        }
    }

    public void GetKits(string kitsName)
    {
        switch (kitsName)
        {
            case "A":
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Called from IAPManager.ProcessPurchase after it has added the purchase to PlayerPrefs, so
    /// the label reads the new value.
    /// </summary>
    public void GoldIAPDone()
    {
        GoldText.text = PlayerPrefs.GetInt("Gold").ToString();
    }

    /// <summary>
    /// The money counterpart, also called from ProcessPurchase once the new balance is saved.
    /// </summary>
    public void MoneyIAPDone()
    {
        MoneyText.text = PlayerPrefs.GetInt("Money").ToString();
    }
}

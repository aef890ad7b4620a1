/*
 * Drives the main menu through Play: the first-start consent and rating prompt, the control, audio
 * and language settings, the store pages, in-app purchases, free gold and the star total. Saved
 * values are checked with the prefs and save commands, or by opening a second Play on the same
 * DataPath, which starts from what the first one left. Purchase results are switched with
 * UnityPurchasing.PaidForTests, and video results with the rewarded command.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void Job4_ConsentAskedOnceThenAdsStartWithBanner()
    {
        Play play = new Play("MainMenu");
        // On a fresh save the consent dialog covers the title. Accepting gives consent,
        // initialises ads and saves accept.
        string printed = play.Run("wait 0.1");
        Assert.Contains("ConsentDialog: active", printed);
        Assert.Contains("GameTitle: inactive", printed);
        printed = play.Run("click AcceptConsentButton");
        Assert.Contains("[ads] consent given", printed);
        Assert.Contains("[ads] initialised", printed);
        Assert.Contains("ConsentDialog: inactive", printed);
        Assert.Contains("GameTitle: active", printed);
        Assert.Contains("UserConsent = \"accept\"", play.Run("prefs"));

        // The answer is kept: the next start skips the dialog and shows the bottom smart banner.
        printed = new Play("MainMenu", play.DataPath).Run("wait 0.1");
        Assert.DoesNotContain("ConsentDialog: active", printed);
        Assert.Contains("[ads] banner shown BOTTOM SmartBanner", printed);

        Play refusing = new Play("MainMenu");
        refusing.Run("wait 0.1");
        // Refusing still initialises ads, and it saves deny.
        Assert.Contains("[ads] initialised", refusing.Run("click RefuseConsentButton"));
        Assert.Contains("UserConsent = \"deny\"", refusing.Run("prefs"));
    }

    [Fact]
    public void Job5_RatingPromptFollowsCoolingOffAndDisable()
    {
        Play play = new Play("MainMenu");
        // The rating prompt shows on the first start but not on the next start over the same data.
        // Disabling requests before any wait keeps it from showing even on a first start.
        Assert.Contains("rating prompt shown", play.Run("wait 0.1"));
        Assert.DoesNotContain("rating prompt", new Play("MainMenu", play.DataPath).Run("wait 0.1"));

        Play disabled = new Play("MainMenu");
        disabled.Call("EasyMobile.StoreReview", "DisableRatingRequest");
        Assert.DoesNotContain("rating prompt", disabled.Run("wait 0.1"));
    }

    [Fact]
    public void Job6_ControlSettingsStepToggleSaveAndReset()
    {
        Play play = new Play("MainMenu");
        string printed = play.Run("wait 0.1", "click SettingButton");
        Assert.Contains("SettingDialog: active", printed);
        Assert.Contains("SenstivityFillImage (Image): enabled fill 0.5", printed);
        // Sensitivity starts at 0.5, shown as 50%, and moves in steps of 10%. Five forward clicks
        // reach 100% and disable Forward. One back click gives 90% and enables Forward again, and
        // eight more back clicks reach 10%, where Backward is disabled.
        for (int i = 0; i < 4; i++) play.Run("click SenstivityForward");
        printed = play.Run("click SenstivityForward");
        Assert.Contains("\"100%\"", printed);
        Assert.Contains("SenstivityForward (Button): enabled not interactable", printed);
        Assert.Contains("is not interactable", play.Run("click SenstivityForward"));
        Assert.Contains("SenstivityForward (Button): enabled interactable", play.Run("click SenstivityBackward"));
        for (int i = 0; i < 7; i++) play.Run("click SenstivityBackward");
        printed = play.Run("click SenstivityBackward");
        Assert.Contains("\"10%\"", printed);
        Assert.Contains("SenstivityBackward (Button): enabled not interactable", printed);
        // Moving the sensitivity saves AimSenstivityStatus as TRUE.
        Assert.Contains("AimSenstivityStatus = \"TRUE\"", play.Run("prefs"));

        Assert.Contains("\"MANUAL\"", play.Run("click FireControlForward"));
        Assert.Contains("\"AUTO\"", play.Run("click FireControlBackward"));
        // Zoom toggles between OFF and ON and shows the grey 0.5 colour while off.
        printed = play.Run("click ZoomButton");
        Assert.Contains("\"OFF\"", printed);
        Assert.Contains("RGBA(0.5, 0.5, 0.5, 1)", printed);
        Assert.Contains("\"ON\"", play.Run("click ZoomButton"));
        play.Run("click FireControlForward");
        // Reset restores AUTO, OFF and 50%, enables Backward again, and saves Auto and off.
        printed = play.Run("click ResetControlButton");
        Assert.Contains("\"OFF\"", printed);
        Assert.Contains("\"AUTO\"", printed);
        Assert.Contains("\"50%\"", printed);
        Assert.Contains("SenstivityBackward (Button): enabled interactable", printed);
        printed = play.Run("prefs");
        Assert.Contains("FireControl = \"Auto\"", printed);
        Assert.Contains("ZoomButton = \"off\"", printed);
    }

    [Fact]
    public void Job7_AudioSettingsMuteResetAndBack()
    {
        Play play = new Play("MainMenu");
        string printed = play.Run("wait 0.1", "click SettingButton", "click AudioTabButton");
        Assert.Contains("AudioDialog: active", printed);
        // Music starts at the top: a back click followed by a forward click disables Forward
        // again. After one more back click, MusicVolume is saved as 0.9, and the nine sound clicks
        // do not change it.
        Assert.Contains("MusicForward (Button): enabled not interactable", play.Run("click MusicBackward", "click MusicForward"));
        Assert.Contains("MusicForward (Button): enabled interactable", play.Run("click MusicBackward"));
        for (int i = 0; i < 9; i++) play.Run("click SoundBackward");
        Assert.Contains("MusicVolume = 0.9", play.Run("prefs"));
        // Mute toggles between MUTE and AUDIO ON. A reset after muting turns audio back on, sets
        // both volumes to 100% and sets the arrow buttons to match.
        Assert.Contains("\"MUTE\"", play.Run("click MuteButton"));
        Assert.Contains("\"AUDIO ON\"", play.Run("click MuteButton"));
        play.Run("click MuteButton");
        printed = play.Run("click ResetAudioButton");
        Assert.Contains("\"AUDIO ON\"", printed);
        Assert.Contains("MusicVolumeText (Text): enabled \"100%\"", printed);
        Assert.Contains("SoundVolumeText (Text): enabled \"100%\"", printed);
        Assert.Contains("SoundBackward (Button): enabled interactable", printed);
        Assert.Contains("MusicForward (Button): enabled not interactable", printed);
        // Back closes the settings and shows the start panel, the title and the top panel again.
        printed = play.Run("click BackToMenuButton");
        Assert.Contains("SettingDialog: inactive", printed);
        Assert.Contains("GameStartPanel/PlayButton: active", printed);
        Assert.Contains("GameTitle: active", printed);
        Assert.Contains("TopPanel: active", printed);
    }

    [Fact]
    public void Job8_LanguageArrowsStepSaveAndShowNextStart()
    {
        Play play = new Play("MainMenu");
        play.Run("wait 0.1");
        // The first language disables LeftArrow. One step right selects French, picks tips list 1
        // and saves its tips.
        Assert.Contains("is not interactable", play.Run("click LeftArrow"));
        string printed = play.Run("click RightArrow");
        Assert.Contains("\"FRANÇAIS\"", printed);
        Assert.Contains("Selected Localization Tips List 1", printed);
        Assert.Contains("[\"Visez la t", play.Run("save CountryLocalizeTipsList.txt"));
        // Six steps right reach Spanish, saved as CountryCounter 6. It is the last language, so
        // RightArrow is disabled. One step left gives Russian, and the next start shows it, so
        // every step is saved.
        for (int i = 0; i < 4; i++) play.Run("click RightArrow");
        printed = play.Run("click RightArrow");
        Assert.Contains("\"ESPAÑOL\"", printed);
        Assert.Contains("RightArrow (Button): enabled not interactable", printed);
        printed = play.Run("prefs");
        Assert.Contains("I2 Language = \"Spanish\"", printed);
        Assert.Contains("CountryCounter = 6", printed);
        Assert.Contains("\"РУССКИЙ\"", play.Run("click LeftArrow"));

        printed = new Play("MainMenu", play.DataPath).Run("wait 0.1");
        Assert.Contains("CountryText (Text): enabled \"РУССКИЙ\"", printed);
    }

    [Fact]
    public void Job10_StorePagesAndShareSheet()
    {
        Play play = new Play("MainMenu");
        play.Run("wait 0.1");
        // Each button prints the device action it requests: the developer page, the game's store
        // page, and a share sheet carrying the share image.
        Assert.Contains("[device] opens https://play.google.com/store/apps/developer", play.Run("click MoreAppsButton"));
        Assert.Contains("[device] opens https://play.google.com/store/apps/details", play.Run("click RateUsButton"));
        Assert.Contains("[device] share sheet: image ShareImage", play.Run("click ShareButton"));
    }

    [Fact]
    public void Job11_CurrenciesSeededOnceThenKept()
    {
        Play play = new Play("MainMenu");
        string printed = play.Run("wait 0.1");
        // A fresh save is seeded with 50 gold and 5000 money. Buying a medikit charges 200, and
        // the next start shows 4800 rather than a new seed.
        Assert.Contains("GoldText (Text): enabled \"50\"", printed);
        Assert.Contains("MoneyText (Text): enabled \"5000\"", printed);
        play.Run("click EquipButton", "click BuyMediKitButton", "click ConfirmButton");
        printed = new Play("MainMenu", play.DataPath).Run("wait 0.1");
        Assert.Contains("MoneyText (Text): enabled \"4800\"", printed);
    }

    [Fact]
    public void Job12_StoreNavigationStepsBack()
    {
        Play play = new Play("MainMenu");
        play.Run("wait 0.1", "click AcceptConsentButton");
        // The store opens over the title, and the gold and money panels swap. Each Back steps back
        // one level: the gun details first, then the money store, then the store itself, which
        // brings back the start panel and the title.
        string printed = play.Run("click StoreButton");
        Assert.Contains("StorePanel: active", printed);
        Assert.Contains("GameTitle: inactive", printed);
        Assert.Contains("GoldStorePanel: active", play.Run("click OpenGoldStoreButton"));
        printed = play.Run("click OpenMoneyStoreButton");
        Assert.Contains("MoneyStorePanel: active", printed);
        Assert.Contains("GoldStorePanel: inactive", printed);
        play.Run("click M4A1Detail");
        Assert.Contains("GunDetailPanel: inactive", play.Run("click BackButton"));
        Assert.Contains("MoneyStorePanel: inactive", play.Run("click BackButton"));
        printed = play.Run("click BackButton");
        Assert.Contains("StorePanel: inactive", printed);
        Assert.Contains("GameStartPanel: active", printed);
        Assert.Contains("GameTitle: active", printed);

        // When the gold store is opened from GoldPlusButton, its Back closes it and also hides
        // that Back button.
        printed = play.Run("click GoldPlusButton", "click BackButton");
        Assert.Contains("GoldStorePanel: inactive", printed);
        Assert.Contains("BackButton: inactive", printed);
    }

    [Fact]
    public void Job13_PurchasesAnswerUnpaidUnlessPaidUnknownBuysNothing()
    {
        Play play = new Play("MainMenu");
        // The store starts with 14 products. Unpaid purchases answer PaymentDeclined and add
        // nothing, an unknown product prints nothing, and restore fails on Android.
        Assert.Contains("initialised with 14 products", play.Run("wait 0.1"));
        play.Run("click StoreButton", "click OpenGoldStoreButton");
        string printed = play.Run("click 120G_Gold");
        Assert.Contains("IAPMessage=OnPurchaseFailed: FAIL. Product: 'gold_120g', PurchaseFailureReason: PaymentDeclined", printed);
        Assert.DoesNotContain("GoldText", printed);
        Assert.Equal("", play.Run("call StoreManager GetGold 999G_Gold"));
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", play.Run("click RestorePurchasesButton"));

        // Once purchases are paid, 120 gold takes the balance from 50 to 170, and the 30K pack
        // takes money from 5000 to 35000.
        play.Call("UnityEngine.Purchasing.UnityPurchasing", "set_PaidForTests", true);
        printed = play.Run("click 120G_Gold");
        Assert.Contains("IAPMessage=Good you buy 120 gram gold", printed);
        Assert.Contains("GoldText (Text): enabled \"170\"", printed);
        Assert.Contains("MoneyText (Text): enabled \"35000\"", play.Run("click OpenMoneyStoreButton", "click 30K_Money"));
    }

    [Fact]
    public void Job13_PurchaseAfterReturningToTheMenuReachesTheNewMenu()
    {
        Play play = new Play("MainMenu");
        // After a trip to the level screen and back, purchase results reach the reloaded menu: the
        // 50 gold pack takes the balance from 50 to 100.
        play.Run("wait 0.1", "click PlayButton", "wait 0.1", "click ReturnToMenuButton", "wait 0.1", "click StoreButton", "click OpenGoldStoreButton");
        Assert.Contains("IAPMessage=OnPurchaseFailed", play.Run("click 50G_Gold"));
        play.Call("UnityEngine.Purchasing.UnityPurchasing", "set_PaidForTests", true);
        Assert.Contains("GoldText (Text): enabled \"100\"", play.Run("click 50G_Gold"));
    }

    [Fact]
    public void Job14_FreeGoldOnlyForACompletedVideo()
    {
        Play play = new Play("MainMenu");
        play.Run("wait 0.1");
        // A completed video adds 5 gold. With no video a message prints and the gold is unchanged.
        Assert.Contains("GoldText (Text): enabled \"55\"", play.Run("click FreeGoldButton"));
        string printed = play.Run("rewarded no", "click FreeGoldButton");
        Assert.Contains("Video Not Availuable at this time", printed);
        Assert.DoesNotContain("GoldText", printed);
    }

    [Fact]
    public void Job15_StarTotalFromSavedStars()
    {
        Play play = new Play("MainMenu");
        // 117 is 39 levels times 3 stars, and saved ratings of 3 and 1 give a total of 4.
        Assert.Contains("StarText (Text): enabled \"0/117\"", play.Run("wait 0.1"));
        Play saved = new Play("MainMenu");
        saved.Save("StarDictionary.txt", "{\"Level1.1\":3,\"Level1.2\":1}");
        Assert.Contains("StarText (Text): enabled \"4/117\"", saved.Run("wait 0.1"));
    }
}

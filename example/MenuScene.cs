// The "MainMenu" scene: menu, settings, language, store, in-app purchases, stars, and the equip
// screen and shop.
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Guns and GunNames share indexes. Guns gives the sprite and shop object names, and GunNames
    /// the shown names, so both lists must stay the same length.
    /// </summary>
    static readonly string[] Guns = { "M1911", "MP5", "AK 47", "M4A1", "SCAR", "Dragunov" };
    static readonly string[] GunNames = { "Colt M1911", "HK MP5", "AK 47 Rifle", "M4A1 Carbine", "FN SCAR", "Dragunov SVD" };

    static void MainMenu()
    {
        Sprites.Clear();
        // EventSystem.current is set so the menu reads the same EventSystem.
        EventSystem.current = Make("EventSystem").AddComponent<EventSystem>();
        Make("I2Languages").AddComponent<LanguageSource>().Languages = new[] { "English", "French", "German", "Italian", "Japanese", "Russian", "Spanish" };

        GameObject menuObject = Make("MainMenuUI");
        MainMenuUI menu = menuObject.AddComponent<MainMenuUI>();
        menu.ButtonClickAudioSource = menuObject.AddComponent<AudioSource>();
        menu.ButtonClickSound = new AudioClip();
        menu.eventSystem = EventSystem.current;
        menu.shareImage = new Texture2D("ShareImage");
        // Tips use the same language-name prefix as level messages.
        menu.TipsLocalizationArrary = new[] { "EnglishAim for the head to earn more.", "EnglishBuy kits before a hard mission.", "FrenchVisez la tête pour gagner plus.", "GermanZiele auf den Kopf." };
        menu.GameTitleText = Make("GameTitle");
        menu.TopPanel = Make("TopPanel");
        menu.LocalizationPanel = Make("LocalizationPanel");
        // The consent dialog starts inactive, with its accept and refuse buttons inside.
        menu.ConsentObject = Make("ConsentDialog", null, false);
        MakeButton("AcceptConsentButton", menu.ConsentObject, menu.SetUserConsent);
        MakeButton("RefuseConsentButton", menu.ConsentObject, menu.SetRandomConsent);

        GameObject startPanel = Make("GameStartPanel");
        menu.playButton = MakeButton("PlayButton", startPanel, menu.GameStart);
        // EquipButton is added to the start panel later and is not part of this list.
        menu.menuButtons = new[]
        {
            menu.playButton.gameObject, MakeButton("SettingButton", startPanel, menu.GameSetting).gameObject,
            MakeButton("MoreAppsButton", startPanel, menu.MoreApps).gameObject, MakeButton("RateUsButton", startPanel, menu.RateUs).gameObject,
            MakeButton("ShareButton", startPanel, menu.ShareNative).gameObject,
        };

        menu.settingDialog = Make("SettingDialog", null, false);
        menu.controlButton = MakeButton("ControlTabButton", menu.settingDialog, menu.ControlTabButton);
        MakeButton("AudioTabButton", menu.settingDialog, menu.AudioTabButton);
        MakeButton("BackToMenuButton", menu.settingDialog, menu.BackToMenu);
        menu.controlDialog = Make("ControlDialog", menu.settingDialog);
        menu.audioDialog = Make("AudioDialog", menu.settingDialog, false);
        // fillImage is ordered sensitivity, music, sound. Each arrow lambda passes its own image.
        Image sensitivity = MakeImage("SenstivityFillImage", menu.controlDialog);
        Image music = MakeImage("MusicFillImage", menu.audioDialog);
        Image sound = MakeImage("SoundFillImage", menu.audioDialog);
        menu.fillImage = new[] { sensitivity, music, sound };
        menu.senstivityAmmountText = MakeText("SenstivityText", menu.controlDialog, "50%");
        menu.fireControlText = MakeText("FireControlText", menu.controlDialog, "AUTO");
        menu.musicVolumeText = MakeText("MusicVolumeText", menu.audioDialog, "100%");
        menu.soundVolumeText = MakeText("SoundVolumeText", menu.audioDialog, "100%");
        menu.senstivityBackwardControlButton = MakeButton("SenstivityBackward", menu.controlDialog, () => menu.BackButton(sensitivity));
        menu.senstivityForwardControlButton = MakeButton("SenstivityForward", menu.controlDialog, () => menu.ForwardButton(sensitivity));
        MakeButton("FireControlBackward", menu.controlDialog, () => menu.ConditionalBackwordButton(menu.fireControlText));
        MakeButton("FireControlForward", menu.controlDialog, () => menu.ConditionalForwardButton(menu.fireControlText));
        // The lambda reads menu.zoomControlButton when clicked, after this assignment has set it;
        // the mute button below works the same way.
        menu.zoomControlButton = MakeButton("ZoomButton", menu.controlDialog, () => menu.ZoomControl(menu.zoomControlButton));
        MakeText("ZoomButtonText", menu.zoomControlButton.gameObject, "ON");
        MakeButton("ResetControlButton", menu.controlDialog, menu.ResetControlSetting);
        menu.musicBackwardControlButton = MakeButton("MusicBackward", menu.audioDialog, () => menu.BackButton(music));
        menu.musicForwardControlButton = MakeButton("MusicForward", menu.audioDialog, () => menu.ForwardButton(music));
        menu.soundBackwardControlButton = MakeButton("SoundBackward", menu.audioDialog, () => menu.BackButton(sound));
        menu.soundForwardControlButton = MakeButton("SoundForward", menu.audioDialog, () => menu.ForwardButton(sound));
        menu.muteAllAudioButton = MakeButton("MuteButton", menu.audioDialog, () => menu.MuteAllSound(menu.muteAllAudioButton));
        MakeText("MuteButtonText", menu.muteAllAudioButton.gameObject, "AUDIO ON");
        MakeButton("ResetAudioButton", menu.audioDialog, menu.ResetAudioSetting);

        CountryLocalization country = Make("CountryLocalization", menu.LocalizationPanel).AddComponent<CountryLocalization>();
        country.MaineMenuScript = menu;
        country.countryLaunguageText = MakeText("CountryText", menu.LocalizationPanel, "ENGLISH");
        country.leftArrowButton = MakeButton("LeftArrow", menu.LocalizationPanel, country.LeftSelectionButton);
        country.rightArrowButton = MakeButton("RightArrow", menu.LocalizationPanel, country.RightSelectionButton);

        GameObject storeObject = Make("StoreManager");
        StoreManager store = storeObject.AddComponent<StoreManager>();
        // Store and equip screens share the menu's click audio source.
        store.ButtonClickAudioSource = menu.ButtonClickAudioSource;
        store.GameStartPanel = startPanel;
        store.LocalizationPanel = menu.LocalizationPanel;
        store.GameTitleText = menu.GameTitleText;
        store.GoldText = MakeText("GoldText", menu.TopPanel);
        store.MoneyText = MakeText("MoneyText", menu.TopPanel);
        // These three buttons have no parent. BackButton starts inactive.
        store.StoreButtonObject = MakeButton("StoreButton", null, store.OpenStorePanel).gameObject;
        store.FreeGoldButtonObject = MakeButton("FreeGoldButton", null, store.GetFreeGold).gameObject;
        store.BackButton = MakeButton("BackButton", null, store.BackToStore).gameObject;
        store.BackButton.SetActive(false);
        MakeButton("GoldPlusButton", menu.TopPanel, store.OpenGoldStore);
        MakeButton("MoneyPlusButton", menu.TopPanel, store.OpenMoneyStore);
        store.StorePanel = Make("StorePanel", null, false);
        MakeButton("OpenGoldStoreButton", store.StorePanel, store.OpenGoldStore);
        MakeButton("OpenMoneyStoreButton", store.StorePanel, store.OpenMoneyStore);
        store.GoldStorePanel = Make("GoldStorePanel", null, false);
        store.MoneyStorePanel = Make("MoneyStorePanel", null, false);
        // Each lambda captures its own pack, since a foreach variable is fresh per iteration.
        foreach (string pack in new[] { "50G_Gold", "120G_Gold", "250G_Gold", "500G_Gold", "1000G_Gold", "1500G_Gold", "2500G_Gold" })
            MakeButton(pack, store.GoldStorePanel, () => store.GetGold(pack));
        foreach (string pack in new[] { "10K_Money", "30K_Money", "80K_Money", "150K_Money", "270K_Money", "460K_Money", "700K_Money" })
            MakeButton(pack, store.MoneyStorePanel, () => store.GetMoney(pack));
        IAPManager purchases = Make("IAPManager").AddComponent<IAPManager>();
        MakeButton("RestorePurchasesButton", store.StorePanel, purchases.RestorePurchases);

        StarManager stars = Make("StarManager").AddComponent<StarManager>();
        stars.StartText = MakeText("StarText", menu.TopPanel);
        // The star manager is told the game has 39 scenes.
        stars.TotalSceneInGame = 39;

        EquipScreen(menu, store, startPanel);
    }

    static void EquipScreen(MainMenuUI menu, StoreManager store, GameObject startPanel)
    {
        // The equip screen reuses the menu's and store's panels, texts and audio, so toggling them
        // from either script acts on the same objects.
        EquipWeaponManager equip = Make("EquipWeaponManager").AddComponent<EquipWeaponManager>();
        equip.ButtonClickAudioSource = menu.ButtonClickAudioSource;
        equip.GameStartPanel = startPanel;
        equip.LocalizationPanel = menu.LocalizationPanel;
        equip.TopPanel = menu.TopPanel;
        equip.GameTitleText = menu.GameTitleText;
        equip.GoldText = store.GoldText;
        equip.MoneyText = store.MoneyText;
        equip.WeaponImages = Guns.Select(Art).ToArray();
        equip.WeaponNames = GunNames;
        // Primary weapons are the AK 47 and M4A1 names; secondary weapons are the first four
        // names.
        equip.AllPrimaryWeaponNameList = new List<string> { GunNames[2], GunNames[3] };
        equip.AllSecondayWeaponNameList = new List<string> { GunNames[0], GunNames[1], GunNames[2], GunNames[3] };
        MakeButton("EquipButton", startPanel, equip.EquipWeapon);

        equip.EqupWeaponPanel = Make("EquipWeaponPanel", null, false);
        MakeButton("BackFromEquipButton", equip.EqupWeaponPanel, equip.BackFromEquipScreen);
        equip.gridThatStoresTheItems = Make("WeaponGrid", equip.EqupWeaponPanel);
        equip.PrimaryWeaponImage = MakeImage("PrimaryWeaponImage", equip.EqupWeaponPanel);
        equip.SecondaryWeaponImage = MakeImage("SecondaryWeaponImage", equip.EqupWeaponPanel);
        equip.PrimaryWeaponText = MakeText("PrimaryWeaponText", equip.EqupWeaponPanel);
        equip.SecondaryWeaponText = MakeText("SecondaryWeaponText", equip.EqupWeaponPanel);
        equip.MediKitText = MakeText("MediKitText", equip.EqupWeaponPanel);
        equip.PainkillerText = MakeText("PainkillerText", equip.EqupWeaponPanel);
        equip.ArmorText = MakeText("ArmorText", equip.EqupWeaponPanel);
        equip.GrenadeText = MakeText("GrenadeText", equip.EqupWeaponPanel);
        GameObject details = Make("WeaponDetails", equip.EqupWeaponPanel);
        // One inactive detail object per gun, named by its shown name.
        equip.WeaponNameList = GunNames.Select(n => Make(n, details, false)).ToArray();
        equip.HighligterBorder = new[] { Make("HighligterBorder1", equip.EqupWeaponPanel, false), Make("HighligterBorder2", equip.EqupWeaponPanel, false) };
        // Item prices passed to the buy calls: medikit 200, painkiller 100, armour 300 and grenade
        // 150.
        MakeButton("BuyMediKitButton", equip.EqupWeaponPanel, () => equip.BuyMediKit(200));
        MakeButton("BuyPainkillerButton", equip.EqupWeaponPanel, () => equip.BuyPainkiller(100));
        MakeButton("BuyArmorButton", equip.EqupWeaponPanel, () => equip.BuyArmor(300));
        MakeButton("BuyGrenadeButton", equip.EqupWeaponPanel, () => equip.BuyGrenade(150));
        equip.ConfimationDialog = Make("ConfirmationDialog", null, false);
        MakeButton("ConfirmButton", equip.ConfimationDialog, equip.ConfirmPurchaseItem);
        MakeButton("CancelButton", equip.ConfimationDialog, equip.CancelPurchaseItem);

        // The grid item template: active itself, under an inactive holder, so copies are active.
        equip.itemPrefab = EngineLoop.Prefab("WeaponItem");
        // Four children go into the template. WeaponName gets a Text, the rest get an Image,
        // WeaponEquiped's image starts disabled and WeaponButton also gets a Button.
        foreach (string part in new[] { "GunImage", "WeaponName", "WeaponButton", "WeaponEquiped" })
        {
            GameObject child = Make(part, equip.itemPrefab);
            child.AddComponent<CanvasRenderer>();
            if (part == "WeaponName") child.AddComponent<Text>();
            else child.AddComponent<Image>().enabled = part != "WeaponEquiped";
            if (part == "WeaponButton") child.AddComponent<Button>();
        }

        // The shop: an entry per gun, named by its sprite, whose details button sets up the gun.
        store.GunDetailPanel = equip.GunDetailPanel = Make("GunDetailPanel", store.StorePanel, false);
        equip.GunImage = MakeImage("GunDetailImage", equip.GunDetailPanel);
        equip.CurrencyTypeImage = MakeImage("CurrencyTypeImage", equip.GunDetailPanel);
        equip.GunNameText = MakeText("GunNameText", equip.GunDetailPanel);
        equip.WeaponAmountText = MakeText("WeaponAmountText", equip.GunDetailPanel);
        equip.DamgeSlider = Make("DamageSlider", equip.GunDetailPanel).AddComponent<Slider>();
        equip.FireRateSlider = Make("FireRateSlider", equip.GunDetailPanel).AddComponent<Slider>();
        equip.AttackRangeSlider = Make("AttackRangeSlider", equip.GunDetailPanel).AddComponent<Slider>();
        equip.ZoomRangeSlider = Make("ZoomRangeSlider", equip.GunDetailPanel).AddComponent<Slider>();
        equip.ClipSizeSlider = Make("ClipSizeSlider", equip.GunDetailPanel).AddComponent<Slider>();
        MakeButton("BuyWeaponButton", equip.GunDetailPanel, equip.BuyWeapon);
        GameObject shop = Make("WeaponShop", store.StorePanel);
        // Prices with a comma are paid in money, the others in gold: "500" and "120" show the gold
        // symbol, "1,000" and "12,000" the dollar symbol.
        string[] prices = { "500", "1,000", "1,500", "1,500", "120", "12,000" };
        equip.AllBuyWeaponList = new List<GameObject>();
        for (int i = 0; i < Guns.Length; i++)
        {
            GameObject entry = Make(Guns[i], shop);
            Image image = MakeImage(Guns[i] + "Image", entry, Art(Guns[i]));
            string price = prices[i];
            Sprite currency = Art(price.Contains(",") ? "DollorSymboll" : "GoldSymboll");
            // Stats rise with the index, (i + 1) / 6: M1911 gets about 0.167 and Dragunov gets 1.
            float stat = (i + 1) / 6f;
            // The details button fills the panel in order: image, the five stats, the price text,
            // then the currency sprite.
            MakeButton(Guns[i] + "Detail", entry, () =>
            {
                equip.GetWeaponDetail(image);
                equip.WeaponDamageDeatail(stat);
                equip.WeaponFireRateDeatail(stat);
                equip.WeaponAttackRanageDeatail(stat);
                equip.WeaponZoomRanageDeatail(stat);
                equip.WeaponClipSizeDeatail(stat);
                equip.GetWeaponAmmount(price);
                equip.GetCurrecyType(currency);
            });
            // Shop entries are listed in Guns order.
            equip.AllBuyWeaponList.Add(entry);
        }
    }
}

/*
 * Plays single levels through Play and checks the HUD, the kits, the pause menu, the level end
 * screens and what each ending saves. Values written with play.Save before the first wait are the
 * ones the level starts with. Most tests wait 0.1 first so the scene has started before any click
 * or call. Clear marks the level as cleared through GameLogic.isNextLevel and runs on to the
 * result screen. A second Play over the same DataPath checks what carries over to a later start or
 * level.
 */
using Xunit;

public class LevelTests
{
    /// <summary>Starts a level, clears it as outside code does, and runs the result screen to its end.</summary>
    static string Clear(Play play, params string[] before)
    {
        play.Run("wait 0.1");
        play.Run(before);
        // 8.5 seconds is enough: Job29 shows the result screen is not yet up 5.9 seconds after the
        // clear but is by 8.5.
        return play.Run("set GameLogic isNextLevel true", "wait 8.5");
    }

    [Fact]
    public void Job22_HudStartFollowsSavedKitsAndSettings()
    {
        Play play = new Play("Level1.3");
        // These are saved before the first wait so the HUD reads them when it starts.
        play.Save("Medikit", "0");
        play.Save("Painkiller", "2");
        play.Save("Grenade", "0");
        play.Call("UnityEngine.PlayerPrefs", "SetString", "FireControl", "Manual");
        play.Call("UnityEngine.PlayerPrefs", "SetString", "ZoomButton", "off");
        play.Call("UnityEngine.PlayerPrefs", "SetString", "MuteButton", "on");
        string printed = play.Run("wait 0.1");
        // Zero medikits leave the medikit button not interactable with its count hidden, and zero
        // grenades mark the grenade touch button as not directly controllable.
        Assert.Contains("MediKitButton (Button): enabled not interactable", printed);
        Assert.Contains("MediKitButton/MedikitText (Text): disabled", printed);
        Assert.Contains("PainkillerText (Text): enabled \"2\"", printed);
        Assert.Contains("GrenadeButton (TouchButton): enabled cantBeControlledDirectly=True", printed);
        Assert.Contains("GrenadeText (Text): disabled", printed);
        // With Manual fire control the fire button stays, zoom set to off hides the aim button,
        // and mute sets the listener volume to 0.
        Assert.DoesNotContain("FireButton: inactive", printed);
        Assert.Contains("AimButton: inactive", printed);
        Assert.Equal(0f, play.Static("UnityEngine.AudioListener", "volume"));
    }

    [Fact]
    public void Job22_RewardTierFollowsTheLevelName()
    {
        // The reward rises with the mission number in the level name: 407 for 1.1, 502 for 1.12
        // and 602 for 1.21.
        Assert.Contains("TotalRewardedText (Text): enabled \"407\"", Clear(new Play("Level1.1")));
        Assert.Contains("TotalRewardedText (Text): enabled \"502\"", Clear(new Play("Level1.12")));
        Assert.Contains("TotalRewardedText (Text): enabled \"602\"", Clear(new Play("Level1.21")));
    }

    [Fact]
    public void Job23_BarsFollowHitPointsAndArmourCarriesOn()
    {
        Play play = new Play("Level1.1");
        play.Run("wait 0.1");
        // 150 damage halves the health bar, so full health is 300 hit points, which the medikit
        // heal in Job24 also shows. Armour of 50 fills a quarter of its bar, so full armour is
        // 200.
        Assert.Contains("HealthFillImage (Image): enabled fill 0.5", play.Run("call \"FPS Player\" ApplyDamage 150", "wait 0.1"));
        Assert.Contains("ArmorFillImage (Image): enabled fill 0.25", play.Run("set GamePlayUI ArmorPower 50", "wait 0.1"));
        Assert.Contains("ArmourValue = 50", play.Run("save ArmourValue"));
        // Level1.2, opened on the same data, starts with the saved armour already in the bar.
        Assert.Contains("ArmorFillImage (Image): enabled fill 0.25", new Play("Level1.2", play.DataPath).Run("wait 0.1"));
    }

    [Fact]
    public void Job24_KitsHealUseOneAndDisableAtZero()
    {
        Play play = new Play("Level1.1");
        play.Save("Medikit", "1");
        play.Save("Painkiller", "2");
        play.Save("Armor", "1");
        play.Save("Grenade", "1");
        // After 150 damage the player is at 150 hit points. A painkiller raises that to 250 and
        // uses one of two. The medikit raises it to 300, and because it was the last medikit the
        // button is disabled.
        play.Run("wait 0.1", "call \"FPS Player\" ApplyDamage 150");
        string printed = play.Run("click PainkillerButton");
        Assert.Contains("hitPoints=250", printed);
        Assert.Contains("PainkillerText (Text): enabled \"1\"", printed);
        printed = play.Run("click MediKitButton");
        Assert.Contains("hitPoints=300", printed);
        Assert.Contains("MediKitButton (Button): enabled not interactable", printed);
        Assert.Contains("Medikit = 0", play.Run("save Medikit"));
        // The last painkiller is taken at 300 hit points, so it prints no hit points, and with
        // none left its count text switches off.
        printed = play.Run("click PainkillerButton");
        Assert.DoesNotContain("hitPoints", printed);
        Assert.Contains("PainkillerText (Text): disabled", printed);
        play.Run("set GamePlayUI ArmorPower 40", "wait 0.1");
        // The armour kit refills the bar from 40 to the full 200.
        Assert.Contains("ArmorFillImage (Image): enabled fill 1", play.Run("click ArmorButton"));
        Assert.Equal(200f, play.Static("GamePlayUI", "ArmorPower"));
        // Using the only grenade leaves the grenade button marked as not directly controllable.
        Assert.Contains("cantBeControlledDirectly=True", play.Run("call GamePlayUI OnGrenade"));
    }

    [Fact]
    public void Job25_PauseStopsTimeAndResumeRestarts()
    {
        Play play = new Play("Level1.1");
        play.Run("wait 0.1");
        // Pausing shows the pause UI, an interstitial ad and a bottom banner, hides the HUD canvas
        // and sets timeScale to 0. Resuming hides the banner and sets timeScale back to 1.
        string printed = play.Run("click PauseButton");
        Assert.Contains("GamePauseUI: active", printed);
        Assert.Contains("[ads] interstitial shown", printed);
        Assert.Contains("[ads] banner shown BOTTOM", printed);
        Assert.Contains("GUIelements (Canvas): disabled", printed);
        Assert.Equal(0f, play.Static("UnityEngine.Time", "timeScale"));
        printed = play.Run("click ResumeButton");
        Assert.Contains("GamePauseUI: inactive", printed);
        Assert.Contains("[ads] banner hidden", printed);
        Assert.Equal(1f, play.Static("UnityEngine.Time", "timeScale"));
    }

    [Fact]
    public void Job26_RestartNextLevelAndMenu()
    {
        Play play = new Play("Level1.4");
        play.Run("wait 0.1", "click PauseButton");
        // Restart reloads the same level and keeps its selected name.
        Assert.Contains("[scene] Level1.4 loaded", play.Run("click RestartButton"));
        Assert.Equal("Mission 4", play.Static("LevelSelectScript", "SelectedLevelName"));
        // Clear plays out to the result screen so the next-level button exists; pressing it loads
        // 1.5 and sets that level's description.
        Assert.Contains("[scene] Level1.5 loaded", Clear(play) + play.Run("click NextLevelButton"));
        Assert.Equal("Chapter 1, mission 5: clear the area.", play.Static("LevelSelectScript", "SelectedLevelDescription"));
        play.Run("wait 0.1", "click PauseButton");
        // Going to the menu from pause uses an instant load. The menu, the level screen and
        // Level1.1 then run again within the same Play. Two BadNPC calls followed by 8.2 seconds
        // print the text asserted below.
        Assert.Contains("[loader] loading MainMenu (Instant)", play.Run("click PauseMenuButton"));
        play.Run("wait 0.5", "click PlayButton", "click Chapter1Button", "click Level1", "wait 1");
        string printed = play.Run("call GameLogic LevelLogic BadNPC", "call GameLogic LevelLogic BadNPC", "wait 8.2");
        Assert.Contains("Destroy the machine-gun post.", printed);
    }

    [Fact]
    public void Job29_MissionClearBanksUnlocksAndRatesStars()
    {
        Play play = new Play("Level1.1");
        play.Run("wait 0.1");
        // Clearing a level slows time to 0.2 and shows MissionClear. The result screen appears
        // between 5.9 and 8.5 seconds after the clear.
        string printed = play.Run("set GameLogic isNextLevel true", "wait 0.1");
        Assert.Contains("MissionClear: active", printed);
        Assert.Equal(0.2f, play.Static("UnityEngine.Time", "timeScale"));
        Assert.DoesNotContain("NextLevelUI: active", play.Run("wait 5.8"));
        printed = play.Run("wait 2.6");
        Assert.Contains("NextLevelUI: active", printed);
        Assert.Contains("HealthBonusText (Text): enabled \"100%\"", printed);
        // Full health with no kits used and no head shots earns two stars. The clear banks 400,
        // unlocks level 2 and saves the star rating.
        Assert.Contains("StarImage (Image): enabled fill 1 sprite TwoStar", printed);
        Assert.Contains("GUIelements: inactive", printed);
        printed = play.Run("prefs");
        Assert.Contains("Money = 400", printed);
        Assert.Contains("level1:2 = 1", printed);
        Assert.Contains("{\"Level1.1\":2}", play.Run("save StarDictionary.txt"));
    }

    [Fact]
    public void Job29_HealthBonusOnlyWithoutMedikit()
    {
        Play play = new Play("Level1.1");
        play.Save("Medikit", "1");
        // Taking 200 damage and then using the medikit drops the health bonus to 0 and the total
        // to 77. A failed mission in Job30 shows the same total.
        string printed = Clear(play, "call MachineGunPost MachineGunDamage 200", "click MediKitButton");
        Assert.Contains("HealthBonusText (Text): enabled \"0\"", printed);
        Assert.Contains("TotalRewardedText (Text): enabled \"77\"", printed);
    }

    [Fact]
    public void Job29_StarRatingByHeadShotsHealthAndKits()
    {
        Play play = new Play("Level1.1");
        // Three head shots raise the rating to three stars, while 250 damage, or using two
        // medikits, drops it to one.
        Assert.Contains("sprite ThreeStar", Clear(play, "set GamePlayUI TotalHeadShot 3"));
        Play hurt = new Play("Level1.1", play.DataPath);
        Assert.Contains("sprite OneStar", Clear(hurt, "call \"FPS Player\" ApplyDamage 250"));
        // A weaker replay keeps the earlier, better rating.
        Assert.Contains("{\"Level1.1\":3}", hurt.Run("save StarDictionary.txt"));
        Play twoKits = new Play("Level1.2");
        twoKits.Save("Medikit", "2");
        Assert.Contains("sprite OneStar", Clear(twoKits, "click MediKitButton", "click MediKitButton"));
    }

    [Fact]
    public void Job29_LastLevelUnlocksNothing()
    {
        Play play = new Play("Level1.39");
        // The last level, 1.39, pays 722 and sets no unlock flag for a level 40.
        Assert.Contains("TotalRewardedText (Text): enabled \"722\"", Clear(play));
        Assert.DoesNotContain("level1:40", play.Run("prefs"));
    }

    [Fact]
    public void Job30_MissionFailedBanksOnlyCash()
    {
        Play play = new Play("Level1.1");
        // 200 damage from the machine-gun post plus a Survivor result fail the mission. Six
        // seconds later the game-over screen shows 77, 75 is banked and no stars are saved.
        play.Run("wait 0.1", "call MachineGunPost MachineGunDamage 200");
        Assert.Contains("MissionFailed: active", play.Run("call GameLogic LevelLogic Survivor", "wait 0.1"));
        string printed = play.Run("wait 6");
        Assert.Contains("GameOverUI: active", printed);
        Assert.Contains("TotalRewardedText (Text): enabled \"77\"", printed);
        Assert.Contains("Money = 75", play.Run("prefs"));
        Assert.Contains("StarDictionary.txt = (none)", play.Run("save StarDictionary.txt"));
    }

    [Fact]
    public void Job31_DoubleRewardOnlyForACompletedVideo()
    {
        Play play = new Play("Level1.1");
        Clear(play);
        // With no video available a message prints and the reward is unchanged. A completed video
        // doubles the reward to 800, hides the button and banks 800.
        string printed = play.Run("rewarded no", "click 2xRewardButton");
        Assert.Contains("Video Not Availuable at this time", printed);
        Assert.DoesNotContain("TotalRewardedText", printed);
        printed = play.Run("rewarded yes", "click 2xRewardButton");
        Assert.Contains("TotalRewardedText (Text): enabled \"800\"", printed);
        Assert.Contains("2xRewardButton: inactive", printed);
        Assert.Contains("Money = 800", play.Run("prefs"));
    }

    [Fact]
    public void Job32_WeaponImageShowsTheChosenWeapon()
    {
        Play play = new Play("Level1.1");
        play.Run("wait 0.1");
        // The quoted argument is the weapon name, and it becomes the image's sprite.
        Assert.Contains("WeaponImage (Image): enabled fill 1 sprite AK 47", play.Run("call GamePlayUI ChangeSelectedWeaponImage \"AK 47\""));
    }
}

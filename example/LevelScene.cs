// The level scenes "Level1.1" to "Level1.39": one builder for the player, the HUD, the result
// screens and the objectives; the scene's name decides only what the scripts read from it and
// which world (LevelWorld.cs) it holds.
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Every level scene runs this same builder, and the active scene's name is read at build time.
    /// </summary>
    static void Level()
    {
        // The sprite table is emptied so sprites from the previous scene are no longer found by
        // name.
        Sprites.Clear();
        string scene = SceneManager.GetActiveScene().name;
        // The level number follows the prefix: "Level1.12" gives 12, and a name with no number
        // after it fails to parse.
        int number = int.Parse(scene.Substring("Level1.".Length));

        GameObject player = Make("FPS Player", null, true, "Player");
        player.transform.position = new Vector3(0, 1, 0);
        FPSPlayer fps = player.AddComponent<FPSPlayer>();
        fps.maximumHitPoints = 300;
        // Hit points start full at the 300 maximum.
        fps.hitPoints = 300;
        player.AddComponent<InputControl>();
        player.AddComponent<Ironsights>();
        player.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        GameObject body = Make("First Person Body", player);
        body.AddComponent<MeshRenderer>();
        body.transform.localScale = new Vector3(1, 2, 1);
        GameObject look = Make("FPS Camera", player);
        look.AddComponent<SmoothMouseLook>();
        Make("Main Camera", look).AddComponent<Camera>();
        Make("Weapon Camera", look).AddComponent<Camera>();
        Make("FPS Weapons", player).AddComponent<GunSway>();
        Make("CF2-Rig");
        Make("HUD Navigation Canvas").AddComponent<Canvas>();

        GameObject ui = Make("GamePlayUI");
        GamePlayUI hud = ui.AddComponent<GamePlayUI>();
        ui.AddComponent<AudioSource>();
        // The HUD reads the player built above, so the player must exist before the HUD is wired.
        hud._fpsPlayer = fps;
        GameObject gui = Make("GUIelements");
        gui.AddComponent<Canvas>();
        GameObject health = Make("HealthPanel", gui);
        hud.HealthFillImage = MakeImage("HealthFillImage", health);
        hud.ArmorFillImage = MakeImage("ArmorFillImage", health);
        MakeImage("CrossHair", gui);
        MakeButton("PauseButton", gui, hud.GamePaused);
        hud.weaponImage = MakeImage("WeaponImage", gui, Art("M1911"));
        // Weapon sprites follow the order of Guns, the same list the menu uses.
        hud.weaponImageSprite = Guns.Select(Art).ToArray();
        hud.MediKitButton = MakeButton("MediKitButton", gui, hud.OnMediKit);
        // These texts start as 1 medikit, 4 painkillers and 1 armour. The grenade text below
        // starts at 4.
        hud.MedikitText = MakeText("MedikitText", hud.MediKitButton.gameObject, "1");
        hud.PainkillerButton = MakeButton("PainkillerButton", gui, hud.OnPainkiller);
        hud.PainkillerText = MakeText("PainkillerText", hud.PainkillerButton.gameObject, "4");
        hud.ArmorButton = MakeButton("ArmorButton", gui, hud.OnArmor);
        hud.ArmorText = MakeText("ArmorText", hud.ArmorButton.gameObject, "1");
        GameObject controls = Make("CF2-Canvas");
        controls.AddComponent<Canvas>();
        hud.fireButton = Make("FireButton", controls);
        hud.aimButton = Make("AimButton", controls);
        hud.GrenadeButton = Make("GrenadeButton", controls);
        hud.GrenadeButton.AddComponent<TouchButton>();
        hud.GrenadeText = MakeText("GrenadeText", hud.GrenadeButton, "4");
        GameObject loading = Make("LoadingCanvas");
        // The loading canvas is built disabled.
        loading.AddComponent<Canvas>().enabled = false;
        MakeImage("LoadingImage", loading);

        GameObject results = Make("ResultCanvas");
        // Every result screen is built inactive under ResultCanvas.
        hud.missionClear = Make("MissionClear", results, false);
        hud.MissionFailed = Make("MissionFailed", results, false);
        hud.gamePauseUI = Make("GamePauseUI", results, false);
        MakeButton("ResumeButton", hud.gamePauseUI, hud.ResumeGame);
        // Restart, retry and replay all pass the scene name captured above, so they reload this
        // same level.
        MakeButton("RestartButton", hud.gamePauseUI, () => hud.GameRestart(scene));
        MakeButton("PauseMenuButton", hud.gamePauseUI, hud.ReturnMenu);
        hud.gameOverUI = Make("GameOverUI", results, false);
        MakeButton("RetryButton", hud.gameOverUI, () => hud.GameRestart(scene));
        MakeButton("GameOverMenuButton", hud.gameOverUI, hud.ReturnMenu);
        hud.nextLevelUI = Make("NextLevelUI", results, false);
        MakeButton("ReplayButton", hud.nextLevelUI, () => hud.GameRestart(scene));
        // The last level gets no NextLevelButton. With 39 levels, Level1.5 links to "Level1.6" and
        // Level1.39 has none.
        if (number < LockLevel.levels) MakeButton("NextLevelButton", hud.nextLevelUI, () => hud.NextLevel("Level1." + (number + 1)));
        MakeButton("NextLevelMenuButton", hud.nextLevelUI, hud.ReturnMenu);
        hud.TotalRewardedPanel = Make("TotalRewardedPanel", results, false);
        hud.TotalRewardedText = MakeText("TotalRewardedText", hud.TotalRewardedPanel, "0");
        MakeButton("2xRewardButton", hud.TotalRewardedPanel, hud.DoubleReward);
        hud.NoStarSprite = Art("NoStar");
        hud.SingelStarSprite = Art("OneStar");
        hud.TwoStarSprite = Art("TwoStar");
        hud.ThreeStarSprite = Art("ThreeStar");
        hud.StartImage = MakeImage("StarImage", hud.TotalRewardedPanel, hud.NoStarSprite);
        hud.IndividualRewardedPanel = Make("IndividualRewardedPanel", results, false);
        GameObject panel = hud.IndividualRewardedPanel;
        hud.EnemyKillText = MakeText("EnemyKillText", panel);
        hud.HeadShotText = MakeText("HeadShotText", panel);
        hud.HealthBonusText = MakeText("HealthBonusText", panel);
        hud.EnemyKillRewardedText = MakeText("EnemyKillRewardedText", panel);
        hud.HeadShotRewardedText = MakeText("HeadShotRewardedText", panel);
        hud.HealthBonusRewardedText = MakeText("HealthBonusRewardedText", panel);
        hud.LevelBonusText = MakeText("LevelBonusText", panel);

        // The chapter texts that restart and next level hand to the loader.
        GameObject info = Make("LevelInfo");
        // Entries are made for this level and the next, capped at the last: Level1.7 gets Level1.7
        // and Level1.8, while Level1.39 gets only itself.
        for (int n = number; n <= number + 1 && n <= LockLevel.levels; n++)
        {
            GameObject level = Make("Level1." + n, info);
            MakeText("ChapeterText", level, "Mission " + n);
            MakeText("ChapterDescription", level, "Chapter 1, mission " + n + ": clear the area.");
        }

        // The objectives: the world decides them and their messages (English, then French).
        string[][] objectives = World(number);
        GameObject logic = Make("GameLogic");
        // Row 0 of the world's table holds the objective names.
        logic.AddComponent<GameLogic>().levelObjective = objectives[0];
        logic.AddComponent<GameObjectiveUI>();
        DialogMessages messages = Make("DialogMessages").AddComponent<DialogMessages>();
        messages.objectiveArrary = objectives[0];
        messages.messagesArrary = objectives[1].ToArray();
        // Each message is prefixed with its language name, all English first and then all French,
        // for example "EnglishClear the guards." then "FrenchÉliminez les gardes.".
        messages.LocalizeMessageArrary = objectives[1].Select(m => "English" + m).Concat(objectives[2].Select(m => "French" + m)).ToArray();
        GameObject current = Make("CurrentObjective");
        current.AddComponent<Animator>();
        messages.objectiveText = MakeText("ObjectiveText", current);
        GameObject clear = Make("ObjectiveClear");
        clear.AddComponent<Animator>();
        messages.ObjectiveClearText = MakeText("ObjectiveClearText", clear);
        GameObject list = Make("ObjectivePanel");
        for (int i = 1; i <= objectives[0].Length; i++)
        {
            // One text per objective; only the first is visible at the start.
            MakeText("Objective" + i, list, objectives[1][i - 1]).enabled = i == 1;
            // Status ticks start hidden.
            MakeImage("Objective" + i + "Status", list, Art("Tick")).enabled = false;
        }
        MakeText("UserManual", list, "Tap the grenade button to throw; hold aim to zoom.").enabled = false;
    }
}

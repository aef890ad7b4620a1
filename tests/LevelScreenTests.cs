/*
 * Checks the level screen. The Play button loads it. Each level's lock, grey colour and star
 * sprite follow the saved star dictionary and the unlock prefs. The chapter and mission canvases
 * swap, and choosing a level stores its name and description in static fields before that level
 * loads.
 */
using Xunit;

public class LevelScreenTests
{
    [Fact]
    public void Job9_PlayLoadsTheLevelScreen()
    {
        Play play = new Play("MainMenu");
        Assert.Contains("[scene] LevelScreen1 loaded", play.Run("wait 0.1", "click PlayButton"));
    }

    [Fact]
    public void Job20_LocksGreyAndStarsFollowSavedProgress()
    {
        Play play = new Play("MainMenu");
        play.Run("wait 0.1");
        // The stars are saved after the menu has started but before the level screen opens, so the
        // screen reads them when it starts.
        play.Save("StarDictionary.txt", "{\"Level1.1\":3,\"Level1.3\":2}");
        play.Run("click PlayButton");
        string printed = play.Run("wait 0.1");
        Assert.Contains("Level1/Level1Star (Image): enabled fill 1 sprite ThreeStar", printed);
        Assert.Contains("Level3/Level3Star (Image): enabled fill 1 sprite TwoStar", printed);
        // Only level 1 starts unlocked: level 2 is not interactable, is tinted grey and shows its
        // lock, and the prefs carry unlock flags of 0 as far as level1:39.
        Assert.Contains("Level2 (Button): enabled not interactable", printed);
        Assert.Contains("Level2 (Image): enabled fill 1 sprite none color RGBA(0.45, 0.45, 0.45, 1)", printed);
        Assert.Contains("Level2/Level2Lock (Image): enabled", printed);
        Assert.Contains("level1:39 = 0", play.Run("prefs"));
        Assert.Contains("is not interactable", play.Run("click Level2"));
    }

    [Fact]
    public void Job20_OpeningTheScreenKeepsSavedProgressAndUnlocks()
    {
        Play cleared = new Play("Level1.2");
        // Clearing Level1.2 sets level1:3 to 1 and banks 400, and opening the screen must keep
        // both. Level 3 is therefore no longer printed as locked, while level 4 still is.
        cleared.Run("wait 0.1", "set GameLogic isNextLevel true", "wait 8.5");
        Play play = new Play("MainMenu", cleared.DataPath);
        string printed = play.Run("wait 0.1", "click PlayButton", "wait 0.1");
        Assert.Contains("Level4 (Button): enabled not interactable", printed);
        Assert.DoesNotContain("Level3 (Button)", printed);
        printed = play.Run("prefs");
        Assert.Contains("level1:3 = 1", printed);
        Assert.Contains("Money = 400", printed);
        Assert.Contains("[scene] Level1.3 loaded", play.Run("click Chapter1Button", "click Level3"));
    }

    [Fact]
    public void Job21_ChooseALevelAndGoBack()
    {
        Play play = new Play("LevelScreen1");
        play.Run("wait 0.1");
        string printed = play.Run("click Chapter1Button");
        Assert.Contains("Mission1Canvas (Canvas): enabled", printed);
        Assert.Contains("ChapterCanvas (Canvas): disabled", printed);
        printed = play.Run("click BackToChapterButton");
        Assert.Contains("Mission1Canvas (Canvas): disabled", printed);
        Assert.Contains("ChapterCanvas (Canvas): enabled", printed);
        printed = play.Run("click Level1");
        Assert.Contains("[loader] loading Level1.1", printed);
        Assert.Contains("[scene] Level1.1 loaded", printed);
        // Play.Static reads a static field, which choosing Level1 has just set.
        Assert.Equal("Mission 1", play.Static("LevelSelectScript", "SelectedLevelName"));
        Assert.Equal("Chapter 1, mission 1: clear the area.", play.Static("LevelSelectScript", "SelectedLevelDescription"));
        Assert.Contains("[scene] MainMenu loaded", new Play("LevelScreen1").Run("click ReturnToMenuButton"));
    }
}

// The "LevelScreen1" scene: the chapter and mission canvases, a button per level with its lock,
// star and texts, and LockLevel.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void LevelScreen()
    {
        // The sprite table is emptied so only this screen's sprites are found by name.
        Sprites.Clear();
        Make("LockLevel").AddComponent<LockLevel>();
        LevelSelectScript select = Make("LevelSelect").AddComponent<LevelSelectScript>();
        select.OneStarSprite = Art("OneStar");
        select.TwoStarSprite = Art("TwoStar");
        select.ThreeStarSprite = Art("ThreeStar");
        select.NoStarSprite = Art("NoStar");
        GameObject chapters = Make("ChapterCanvas");
        chapters.AddComponent<Canvas>();
        GameObject missions = Make("Mission1Canvas");
        // The mission canvas starts disabled; Chapter1Button asks for it by name.
        missions.AddComponent<Canvas>().enabled = false;
        select.AllCanvas = new[] { chapters, missions };
        select.Scroll = missions.AddComponent<ScrollRect>();
        MakeButton("Chapter1Button", chapters, () => select.ActivateMissionUI("Mission1Canvas"));
        MakeButton("ReturnToMenuButton", chapters, select.ReturnToMenu);
        MakeButton("BackToChapterButton", missions, select.BackToChapterUI);
        // Both arrays hold one slot per level, and level n sits at index n - 1.
        select.LevelName = new string[LockLevel.levels];
        select.LevelStar = new Image[LockLevel.levels];
        for (int n = 1; n <= LockLevel.levels; n++)
        {
            select.LevelName[n - 1] = "Level1." + n;
            Text title = MakeText("Level" + n + "Name", missions, "Mission " + n);
            Text description = MakeText("Level" + n + "Description", missions, "Chapter 1, mission " + n + ": clear the area.");
            // level is declared inside the loop, so each button's lambda keeps its own "1.n".
            string level = "1." + n;
            Button button = MakeButton("Level" + n, missions, () =>
            {
                // The click hands over name and description first, then selects the level.
                select.GetLevelName(title.gameObject);
                select.GetLevelDescription(description.gameObject);
                select.Selectlevel(level);
            });
            select.LevelStar[n - 1] = MakeImage("Level" + n + "Star", button.gameObject, select.NoStarSprite);
            // Level 1 has no lock image; the others get one that starts hidden.
            if (n > 1) MakeImage("Level" + n + "Lock", button.gameObject, Art("Lock")).enabled = false;
        }
    }
}

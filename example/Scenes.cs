// The example's scenes, built in code with just the objects, components and inspector values
// that the scripts look up; art is a blank placeholder (a Sprite with a name).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public static partial class Scenes
{
    /// <summary>The current scene's sprites by name, for typed arguments.</summary>
    public static readonly Dictionary<string, Sprite> Sprites = new Dictionary<string, Sprite>();

    /// <summary>
    /// Maps each scene name to the method that builds it; SceneManager.LoadScene throws for a name
    /// not registered here, so this must run before any scene is loaded.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("Logo", Logo);
        SceneManager.Register("MainMenu", MainMenu);
        SceneManager.Register("LevelScreen1", LevelScreen);
        // All level names share the one Level builder; if LockLevel.levels were 3, this would
        // register "Level1.1", "Level1.2" and "Level1.3".
        for (int n = 1; n <= LockLevel.levels; n++) SceneManager.Register("Level1." + n, Level);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        GameObject made = new GameObject(name);
        if (parent != null) made.transform.parent = parent.transform;
        made.SetActive(active);
        if (tag != null) made.tag = tag;
        return made;
    }

    static Sprite Art(string name)
    {
        // Caches by name, so every lookup of the same name within a scene returns the same Sprite,
        // which typed arguments can then find in Sprites.
        if (!Sprites.ContainsKey(name)) Sprites[name] = new Sprite(name);
        return Sprites[name];
    }

    static Text MakeText(string name, GameObject parent, string text = "")
    {
        Text made = Make(name, parent).AddComponent<Text>();
        made.text = text;
        return made;
    }

    static Image MakeImage(string name, GameObject parent, Sprite sprite = null)
    {
        Image made = Make(name, parent).AddComponent<Image>();
        made.sprite = sprite;
        return made;
    }

    /// <summary>A button wired to its handler, as the inspector's OnClick list would be.</summary>
    static Button MakeButton(string name, GameObject parent, UnityAction onClick)
    {
        Button made = Make(name, parent).AddComponent<Button>();
        made.gameObject.AddComponent<Image>();
        // Added in code rather than from the inspector, so the handler runs directly when the
        // button is clicked.
        made.onClick.AddListener(onClick);
        return made;
    }

    static void Logo()
    {
        // Empties the sprite cache first, so typed sprite names resolve only to the art this scene
        // creates.
        Sprites.Clear();
        GameObject logo = Make("LogoScreen");
        VideoPlayer video = logo.AddComponent<VideoPlayer>();
        // The player stops once frame + 1 reaches frameCount; starting from -1, that means 200
        // engine frames of playing, ending on frame 199.
        video.frameCount = 200;
        LogoScreen screen = logo.AddComponent<LogoScreen>();
        screen.LogoVideo = video;
        // Built inactive, so the storage prompt and its buttons stay hidden until something
        // activates the canvas.
        screen.StorageCanvas = Make("StorageCanvas", null, false);
        screen.StorageCanvas.AddComponent<Canvas>();
        MakeText("StorageMessage", screen.StorageCanvas, "Allow storage access to keep your progress.");
        MakeButton("AllowButton", screen.StorageCanvas, screen.PermissionGranted);
        MakeButton("DenyButton", screen.StorageCanvas, screen.DeniedPemission);
        Make("StoragePermission").AddComponent<StoragePermission>();
    }
}

// Replacement for the scene loader package (bl_SceneLoaderUtils, Lovatto.SceneLoader): loads the
// named scene through SceneManager; the skip type only changes what is printed.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Lovatto.SceneLoader
{
    public enum SceneSkipType { Button, Instant, AnyKey }
}

public class bl_SceneLoader
{
    public Lovatto.SceneLoader.SceneSkipType SkipType = Lovatto.SceneLoader.SceneSkipType.Button;

    public void LoadLevel(string scene)
    {
        Debug.Log("[loader] loading " + scene + " (" + SkipType + ")");
        SceneManager.LoadScene(scene);
    }
}

public static class bl_SceneLoaderUtils
{
    static readonly bl_SceneLoader loader = new bl_SceneLoader();
    public static bl_SceneLoader GetLoader { get { return loader; } }
}

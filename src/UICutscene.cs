/*
 * Runs an opening cutscene: just after Start it disables the player cameras, weapon sway, iron
 * sights and HUD canvases, and 15 seconds later turns them back on, hides the cutscene objects and
 * restarts the objective animation. Every object is looked up by name, so each must exist and be
 * active when its lookup runs.
 */
using UnityEngine;

public class UICutscene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Invoke calls methods by string name, so these strings must match the method names below.
        Invoke("HideGameUIForCutScene", 0.02f);
        Invoke("StartGamePlay", 15);
    }

    void HideGameUIForCutScene()
    {
        GameObject.Find("Main Camera").GetComponent<Camera>().enabled = false;
        GameObject.Find("Weapon Camera").GetComponent<Camera>().enabled = false;
        GameObject.Find("FPS Weapons").GetComponent<GunSway>().enabled = false;
        GameObject.Find("FPS Player").GetComponent<Ironsights>().enabled = false;
        GameObject.Find("GUIelements").GetComponent<Canvas>().enabled = false;
        GameObject.Find("CF2-Canvas").GetComponent<Canvas>().enabled = false;
        GameObject.Find("HUD Navigation Canvas").GetComponent<Canvas>().enabled = false;


    }

    /// <summary>
    /// Undoes HideGameUIForCutScene and deactivates "CutsceneObjects". Find cannot see inactive
    /// objects, so this step works only once.
    /// </summary>
    void StartGamePlay()
    {
        GameObject.Find("Main Camera").GetComponent<Camera>().enabled = true;
        GameObject.Find("Weapon Camera").GetComponent<Camera>().enabled = true;
        GameObject.Find("FPS Weapons").GetComponent<GunSway>().enabled = true;
        GameObject.Find("FPS Player").GetComponent<Ironsights>().enabled = true;
        GameObject.Find("GUIelements").GetComponent<Canvas>().enabled = true;
        GameObject.Find("CF2-Canvas").GetComponent<Canvas>().enabled = true;
        GameObject.Find("CutsceneObjects").SetActive(false);

        // Layer -1 with normalized time 0 restarts "ObjectiveAnim" from its beginning.
        GameObject.Find("CurrentObjective").GetComponent<Animator>().Play("ObjectiveAnim", -1, 0);
        GameObject.Find("HUD Navigation Canvas").GetComponent<Canvas>().enabled = true;

    }
}

using UnityEngine;

public class LockLevel : MonoBehaviour
{
    /// <summary>
    /// The number of worlds and the number of levels per world are shared with LevelSelectScript,
    /// which reads them to build its lock keys.
    /// </summary>
    public static int worlds = 1;//for locking level is this variable(worlds) contain the value regarding number of Chapters, if any upgrade the carrent value with current number of Chapters, i.e two; value will be 2.
    public static int levels = 39;//for locking level and unlocking level , create the levels variable and pass this values regarding current chapter(world) number of levels,  i.e ten; value will be 10.
    int worldIndex;
    int levelIndex;
    private void Start() 
    {
        // Only lock keys that were never written are set to locked; saved progress is kept.
        LockLevels();        
    }

    private void LockLevels()
    {
        for (int i = 0; i < worlds; i++)
        {
            //Setting world index to i + 1
            for (int j = 1; j < levels; j++)
            {
                //Setting levelIndex to j + 1
                //starting from level 2(j+1) because we want level 1 to be unlocked. 
                //This means World1:Level1 is unlocked.
                worldIndex = i + 1;
                levelIndex = j + 1;
                if (!PlayerPrefs.HasKey("level" + worldIndex.ToString() + ":" + levelIndex.ToString()))
                {
                    //Set the level to lock state(0).
                    PlayerPrefs.SetInt("level" + worldIndex.ToString() + ":" + levelIndex.ToString(), 0);
                }
            }
        }
    }
}

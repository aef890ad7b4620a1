using UnityEngine;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine.Android;
//ensure to name this script as LogoScreen
public class LogoScreen : MonoBehaviour
{
    public VideoPlayer LogoVideo;
    bool isVideoComplete = false;
    int totalFrame;
    bool isSceneLoad = false;
    public GameObject StorageCanvas;
    void Start()
    {
        if(!Permission.HasUserAuthorizedPermission(Permission.ExternalStorageRead))
        {
            Permission.RequestUserPermission(Permission.ExternalStorageRead);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The video counts as done 100 frames before its end. frameCount is 0 until the video is
        // prepared, so the target is taken each frame; reaching or passing it counts, as playback
        // can skip frames.
        totalFrame = (int)LogoVideo.frameCount - 100;
        if(LogoVideo.frameCount > 0 && LogoVideo.frame >= totalFrame)
        {
            isVideoComplete = true;
            
        }
        if(isVideoComplete)
        {
            if(!Permission.HasUserAuthorizedPermission(Permission.ExternalStorageRead))
            {
                StorageCanvas.SetActive(true);
            }
            else
            {
                StorageCanvas.SetActive(false);
                // The flag ensures LoadScene runs only once, even though Update keeps running
                // until the scene changes.
                if(!isSceneLoad) { 
                    isSceneLoad = true;
                    SceneManager.LoadScene("MainMenu");
                }
            }
        }    
    }
    public void PermissionGranted()
    {
        Permission.RequestUserPermission(Permission.ExternalStorageRead);
    }
    public void DeniedPemission()
    {
        Application.Quit();
    }
}

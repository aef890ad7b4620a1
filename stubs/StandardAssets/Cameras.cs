// Stand-in for Unity's Standard Assets cameras (UnityStandardAssets.Cameras), which the game's
// scripts only name in a using.
namespace UnityStandardAssets.Cameras
{
    public class AutoCam : UnityEngine.MonoBehaviour { }
}

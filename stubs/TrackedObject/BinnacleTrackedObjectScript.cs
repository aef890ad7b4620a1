// Stand-in for the compass package's tracked-object marker (shows an object on the HUD compass).
public class BinnacleTrackedObjectScript : UnityEngine.MonoBehaviour { }

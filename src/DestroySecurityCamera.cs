using UnityEngine;

public class DestroySecurityCamera : MonoBehaviour
{
    public GameObject SecurityCameraObject;
    public float health;
    void Start()
    {

    }

    public void SecurityCamera(float damage)
    {
        // Destroy takes effect at the end of the frame, so a later hit in the same frame must not
        // report again.
        if (health <= 0f) return;
        health -= damage;
        if (health <= 0f)
        {
            GameLogic.Instance.LevelLogic("SecurityCamera");
            Destroy(SecurityCameraObject);
        }
    }
}

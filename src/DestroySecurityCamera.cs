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
        health -= damage;
        if (health <= 0f)
        {
            // Every call at or below zero reports again. Destroy takes effect at the end of the
            // frame.
            GameLogic.Instance.LevelLogic("SecurityCamera");
            Destroy(SecurityCameraObject);
        }
    }
}

using UnityEngine;

/// <summary>
/// Turns a tyre about its axle each frame while enabled; AIDamageManager disables it when the
/// vehicle is destroyed.
/// </summary>
public class spin : MonoBehaviour
{
    // Degrees per second about the local x axis.
    public float speed = 360f;

    void Update()
    {
        transform.Rotate(speed * Time.deltaTime, 0f, 0f);
    }
}

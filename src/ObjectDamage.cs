/*
 * Tracks a mission object's health on a fill-image bar; at zero it enables sound, collider and
 * explosion, blackens its meshes, clears its tag, reports "Satellite" to GameLogic and hides the
 * bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectDamage: MonoBehaviour {

    public Image HealthImage;
    public float HealthPower;

    private float totalHealth;
    public GameObject ExplosionEffect;
    public MeshRenderer[] MeshRenderObject;
    public GameObject HealthBarCanvas;
    // Start is called before the first frame update
    void Start()
    {
        // Starting health, kept so each hit drains its share of the bar.
        totalHealth = HealthPower;
    }

    public void MissionObjectDamage(float damage)
    {
        // A destroyed object takes no more hits, so it is reported once.
        if (HealthPower <= 0) return;
        HealthPower = HealthPower - damage;
        // With 200 total health, a hit of 50 lowers fillAmount by 0.25.
        HealthImage.fillAmount = HealthImage.fillAmount - damage / totalHealth;
        if (HealthPower <= 0)
        {
            GetComponent<AudioSource>().enabled = true;
            GetComponent<Collider>().enabled = true;
            ExplosionEffect.SetActive(true);

            foreach(MeshRenderer renderObject in MeshRenderObject)
            {
                renderObject.material.color = Color.black;
            }
            gameObject.tag = "Untagged";
            GameLogic.Instance.LevelLogic("Satellite");
            HealthBarCanvas.SetActive(false);
        }

    }
}

// Replacement for the renderer ray cast package (SuperRaycast): finds the first enabled renderer,
// on a layer of the mask, whose bounds the ray enters within the distance.
using System.Linq;
using UnityEngine;

public struct RaycastHitRenderer
{
    public Renderer renderer;
    public float time;
    public GameObject gameObject { get { return renderer.gameObject; } }
}

public static class SuperRaycast
{
    public static bool Raycast(Ray ray, out RaycastHitRenderer hitInfo, float maxDistance, LayerMask layerMask)
    {
        hitInfo = new RaycastHitRenderer { time = float.MaxValue };
        foreach (Renderer renderer in EngineLoop.Objects.Where(o => o.activeInHierarchy && (layerMask.value & (1 << o.layer)) != 0).SelectMany(o => o.GetComponents<Renderer>()))
        {
            float distance;
            if (renderer.enabled && renderer.bounds.IntersectRay(ray, out distance) && distance <= maxDistance && distance < hitInfo.time)
                hitInfo = new RaycastHitRenderer { renderer = renderer, time = distance };
        }
        return hitInfo.renderer != null;
    }
}

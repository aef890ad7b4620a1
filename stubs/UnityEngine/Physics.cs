// Stand-in for Unity's physics: box colliders and Physics.Linecast, which finds the first
// enabled collider on the segment from the objects' positions and sizes.
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
        /// <summary>
        /// Bounds come from position and localScale alone, ignoring rotation and parent scale,
        /// unlike Unity's world-space collider bounds.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public override Bounds bounds { get { return new Bounds(transform.position + center, Vector3.Scale(size, transform.localScale)); } }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float length = Vector3.Distance(start, end);
            Ray ray = new Ray(start, end - start);
            float nearest = float.MaxValue;
            foreach (Collider collider in EngineLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
            {
                float distance;
                if (collider.enabled && collider.bounds.IntersectRay(ray, out distance) && distance <= length && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { collider = collider };
                }
            }
            return hitInfo.collider != null;
        }
    }
}

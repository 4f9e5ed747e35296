// Stands in for Unity's UnityEngine.Physics: a ray cast against the bounds of the enabled colliders
// on active objects in the loaded scenes; the nearest hit wins.
namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                float d;
                if (!c.enabled || !c.bounds.IntersectRay(ray, out d) || d > maxDistance)
                    continue;
                if (!found || d < hitInfo.distance)
                {
                    hitInfo.collider = c;
                    hitInfo.distance = d;
                    hitInfo.point = ray.GetPoint(d);
                    found = true;
                }
            }
            return found;
        }
    }
}

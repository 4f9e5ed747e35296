// Stands in for Unity's UnityEngine.GeometryUtility: a camera's view volume as six planes facing
// inwards (left, right, bottom, top, near, far) and a box test against them.
namespace UnityEngine
{
    /// <summary>
    /// Builds six planes from the near and far viewport corners and flips any plane facing away
    /// from the volume's centre; the box test adds the box's extents projected onto each plane's
    /// normal.
    /// </summary>
    public static class GeometryUtility
    {
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            float n = camera.nearClipPlane, f = camera.farClipPlane;
            Vector3 nbl = camera.ViewportToWorld(new Vector3(0f, 0f, n));
            Vector3 ntl = camera.ViewportToWorld(new Vector3(0f, 1f, n));
            Vector3 ntr = camera.ViewportToWorld(new Vector3(1f, 1f, n));
            Vector3 nbr = camera.ViewportToWorld(new Vector3(1f, 0f, n));
            Vector3 fbl = camera.ViewportToWorld(new Vector3(0f, 0f, f));
            Vector3 ftl = camera.ViewportToWorld(new Vector3(0f, 1f, f));
            Vector3 ftr = camera.ViewportToWorld(new Vector3(1f, 1f, f));
            Vector3 fbr = camera.ViewportToWorld(new Vector3(1f, 0f, f));
            Vector3 inside = camera.ViewportToWorld(new Vector3(0.5f, 0.5f, (n + f) / 2f));
            Plane[] planes =
            {
                new Plane(nbl, ntl, fbl),
                new Plane(nbr, fbr, ntr),
                new Plane(nbl, fbl, nbr),
                new Plane(ntl, ntr, ftl),
                new Plane(nbl, nbr, ntl),
                new Plane(fbl, ftl, fbr),
            };
            for (int i = 0; i < planes.Length; i++)
            {
                if (planes[i].GetDistanceToPoint(inside) < 0f)
                {
                    planes[i].normal = -planes[i].normal;
                    planes[i].distance = -planes[i].distance;
                }
            }
            return planes;
        }

        /// <summary>False only when the box lies wholly behind one of the planes.</summary>
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            Vector3 e = bounds.extents;
            foreach (Plane p in planes)
            {
                float reach = Mathf.Abs(p.normal.x) * e.x + Mathf.Abs(p.normal.y) * e.y + Mathf.Abs(p.normal.z) * e.z;
                if (p.GetDistanceToPoint(bounds.center) + reach < 0f)
                    return false;
            }
            return true;
        }
    }
}

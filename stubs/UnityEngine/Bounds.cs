// Stands in for Unity's UnityEngine.Bounds: an axis-aligned box given by its centre and size.
using System;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        // The world box of a local box (centre and size in local units) under t; rotation turns
        // the centre offset but not the box.
        internal static Bounds Under(Transform t, Vector3 localCenter, Vector3 localSize)
        {
            Vector3 scale = t.lossyScale;
            Vector3 s = Vector3.Scale(scale, localSize);
            return new Bounds(t.position + t.rotation * Vector3.Scale(scale, localCenter),
                new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
        }

        public Vector3 extents { get { return size * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        /// <summary>Distance along the ray to where it enters the box (0 when it starts inside).</summary>
        public bool IntersectRay(Ray ray, out float distance)
        {
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            Vector3 lo = min, hi = max, o = ray.origin, d = ray.direction;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, los = { lo.x, lo.y, lo.z }, his = { hi.x, hi.y, hi.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < los[i] || os[i] > his[i])
                    {
                        distance = 0f;
                        return false;
                    }
                    continue;
                }
                float t1 = (los[i] - os[i]) / ds[i];
                float t2 = (his[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = Math.Max(near, 0f);
            return near <= far && far >= 0f;
        }
    }
}

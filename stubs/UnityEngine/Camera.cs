// Stands in for Unity's UnityEngine.Camera: no rendering, only its projection. The camera looks
// along its transform's +z; perspective (fieldOfView, vertical, in degrees) or orthographic
// (orthographicSize, half the view height). Screen points are pixels from the bottom left, with z
// the distance in front of the camera; viewport points run 0..1 across the screen.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>The enabled cameras on active objects in the loaded scenes.</summary>
        public static Camera[] allCameras
        {
            get { return Array.FindAll(Object.FindObjectsOfType<Camera>(), c => c.enabled); }
        }

        /// <summary>The first of allCameras tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Array.Find(allCameras, c => c.gameObject.tag == "MainCamera"); }
        }

        // Half the view's width and height at distance z.
        Vector2 HalfSize(float z)
        {
            float h = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            return new Vector2(h * aspect, h);
        }

        internal Vector3 ViewportToWorld(Vector3 v)
        {
            Vector2 half = HalfSize(v.z);
            Vector3 local = new Vector3((v.x * 2f - 1f) * half.x, (v.y * 2f - 1f) * half.y, v.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfSize(local.z);
            return new Vector3((local.x / half.x + 1f) / 2f, (local.y / half.y + 1f) / 2f, local.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorld(ScreenToViewportPoint(position));
        }

        /// <summary>From the near plane through the screen point.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 v = ScreenToViewportPoint(position);
            Vector3 near = ViewportToWorld(new Vector3(v.x, v.y, nearClipPlane));
            Vector3 far = ViewportToWorld(new Vector3(v.x, v.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }
    }
}

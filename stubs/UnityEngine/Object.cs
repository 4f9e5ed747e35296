// Stands in for UnityEngine.Object: the base of every engine object (name, destroyed objects
// reading as null, Instantiate, Destroy, DontDestroyOnLoad, FindObjectOfType).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string m_Name;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.m_Destroyed;
            bool bNull = (object)b == null || b.m_Destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        /// <summary>
        /// Equals compares references only, so a destroyed object is not Equals(null) here, unlike
        /// Unity, where Equals follows the same null rule as ==.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        internal Object CloneRaw()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_Destroyed = false;
            return copy;
        }

        public static Object Instantiate(Object original)
        {
            // A null original fails with a NullReferenceException from the copier here, unlike
            // Unity, which throws an ArgumentException saying the object to instantiate is null.
            return ObjectCopier.Copy(original, null, false, default(Vector3), default(Quaternion));
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return ObjectCopier.Copy(original, parent, false, default(Vector3), default(Quaternion));
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return ObjectCopier.Copy(original, null, true, position, rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return ObjectCopier.Copy(original, parent, true, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, parent);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation, parent);
        }

        // The object goes at the end of the frame in which t seconds have passed.
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj == null) return;
            Host.QueueDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go == null) return;
            go.transform.root.gameObject.MoveToScene(Host.DontDestroyScene);
        }

        /// <summary>
        /// Only components are searched, so asking for GameObject gives null here (and an empty
        /// array from FindObjectsOfType), unlike Unity, which finds game objects as well.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (Component c in Host.AllComponents())
                if (type.IsInstanceOfType(c) && c.gameObject.IsFindable) return c;
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Component c in Host.AllComponents())
                if (c is T && c.gameObject.IsFindable) found.Add((T)(Object)c);
            return found.ToArray();
        }
    }
}

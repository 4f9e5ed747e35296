// Stands in for UnityEngine.GameObject: a named node holding components, active or not, in a
// scene or (as a prefab) outside every scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each object keeps its components in a list whose first entry is always its Transform, and
    /// each object and component is registered with Host on creation. Whether an object is active
    /// comes from its own flag and its parent chain, and RefreshTree pushes a change down to every
    /// component below. IsLive and IsFindable further require a loaded scene and decide lifecycle
    /// calls and what Find sees. Lookups skip destroyed components, and SendMessage picks one
    /// receiver per MonoBehaviour by reflection.
    /// </summary>
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1,
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal SceneState m_Scene;
        bool m_ActiveSelf = true;

        /// <summary>
        /// Any int is taken here, while Unity accepts only layers 0 to 31.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string is taken here, while Unity refuses a tag that is not defined in the project.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, Host.CreationScene, typeof(Transform))
        {
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, SceneState scene, Type transformType)
        {
            this.name = name;
            m_Scene = scene;
            Host.Register(this);
            m_Transform = (Transform)AddComponentRaw(transformType);
        }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                Transform p = m_Transform.parent;
                return m_ActiveSelf && (p == null || p.gameObject.activeInHierarchy);
            }
        }

        // In a loaded scene whose build is over, active in the hierarchy: Awake, OnEnable,
        // Update and coroutines run.
        internal bool IsLive
        {
            get { return !m_Destroyed && m_Scene != null && m_Scene.loaded && !m_Scene.building && activeInHierarchy; }
        }

        // What Find and FindObjectOfType see: active objects in loaded scenes.
        internal bool IsFindable
        {
            get { return !m_Destroyed && m_Scene != null && m_Scene.loaded && activeInHierarchy; }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            RefreshTree();
        }

        internal void SetActiveRaw(bool value)
        {
            m_ActiveSelf = value;
        }

        // Brings every component of this object and those under it to its Awake/OnEnable/OnDisable state.
        internal void RefreshTree()
        {
            foreach (Component c in m_Components.ToArray()) c.Refresh();
            for (int i = 0; i < m_Transform.childCount; i++) m_Transform.GetChild(i).gameObject.RefreshTree();
        }

        internal void MoveToScene(SceneState scene)
        {
            m_Scene = scene;
            for (int i = 0; i < m_Transform.childCount; i++) m_Transform.GetChild(i).gameObject.MoveToScene(scene);
        }

        /// <summary>
        /// Only an exact name matches here, while Unity also reads a name containing '/' as a path
        /// down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.AllGameObjects())
                if (go.name == name && go.IsFindable) return go;
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (!componentType.IsInstanceOfType(m_Transform)) ReplaceTransform(componentType);
                return m_Transform;
            }
            // [DisallowMultipleComponent] is not checked, so a second copy is added where Unity
            // would refuse it.
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            }
            Component c = AddComponentRaw(componentType);
            c.Refresh();
            return c;
        }

        internal Component AddComponentRaw(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            Host.Register(c);
            return c;
        }

        void ReplaceTransform(Type transformType)
        {
            Transform old = m_Transform;
            Transform t = (Transform)Activator.CreateInstance(transformType, true);
            t.m_GameObject = this;
            t.TakeOver(old);
            m_Components[0] = t;
            m_Transform = t;
            old.m_Destroyed = true;
            Host.Register(t);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T && !c.m_Destroyed) return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in m_Components)
                if (c is T && !c.m_Destroyed) found.Add((T)(object)c);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            found.AddRange(GetComponents<T>());
            for (int i = 0; i < m_Transform.childCount; i++)
                m_Transform.GetChild(i).gameObject.CollectInChildren(found, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        // Calls methodName on every MonoBehaviour here that has it, taking value's type or nothing.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (Component c in m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.m_Destroyed) continue;
                    MethodInfo m = FindReceiver(mb.GetType(), methodName, value);
                    if (m == null) continue;
                    received = true;
                    Host.Call(m, mb, m.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        static MethodInfo FindReceiver(Type type, string methodName, object value)
        {
            MethodInfo none = null;
            for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != methodName) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 && none == null) none = m;
                    if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                        return m;
                }
            }
            return none;
        }
    }
}

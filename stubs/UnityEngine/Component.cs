// Stands in for UnityEngine.Component: a part of a GameObject, with the lookups that pass to it.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;
        internal bool m_OnEnabled;

        public GameObject gameObject { get { return m_GameObject; } }

        public Transform transform { get { return m_GameObject.transform; } }

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return m_GameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return m_GameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }

        internal virtual bool EnabledFlag { get { return true; } }

        // Awake once the object is first live, then OnEnable/OnDisable as it goes live and enabled or not.
        internal void Refresh()
        {
            if (m_Destroyed) return;
            bool live = m_GameObject.IsLive;
            if (live && !m_Awoken)
            {
                m_Awoken = true;
                EngineAwake();
                if (m_Destroyed) return;
                live = m_GameObject.IsLive;
            }
            bool on = live && EnabledFlag;
            if (on && !m_OnEnabled)
            {
                m_OnEnabled = true;
                EngineEnable();
            }
            else if (!on && m_OnEnabled)
            {
                m_OnEnabled = false;
                EngineDisable();
            }
            if (!m_GameObject.activeInHierarchy && this is MonoBehaviour) ((MonoBehaviour)this).StopAllCoroutines();
        }

        // Hooks of the frame loop for engine components; scripts get their messages through MonoBehaviour.
        internal virtual void EngineAwake() { }
        internal virtual void EngineEnable() { }
        internal virtual void EngineDisable() { }
        internal virtual void EngineDestroy() { }
        // Once a frame, after LateUpdate, while enabled on an active object in a loaded scene.
        internal virtual void EngineTick() { }
    }
}

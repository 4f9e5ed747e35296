// Stands in for UnityEngine.MonoBehaviour: a script component. Its messages (Awake, OnEnable,
// Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationPause) are found by name, private
// ones too, and its coroutines run in the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();

        internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            Host.StartCoroutine(co);
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Host.StopCoroutines(this, routine, null);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) Host.StopCoroutines(this, null, routine);
        }

        public void StopAllCoroutines()
        {
            Host.StopCoroutines(this, null, null);
        }

        internal override void EngineAwake() { SendLifecycle("Awake"); }
        internal override void EngineEnable() { SendLifecycle("OnEnable"); }
        internal override void EngineDisable() { SendLifecycle("OnDisable"); }
        internal override void EngineDestroy() { SendLifecycle("OnDestroy"); }

        // Calls a parameterless message if this script has it; an IEnumerator one starts a coroutine.
        internal void SendLifecycle(string message)
        {
            MethodInfo m = FindMessage(GetType(), message, Type.EmptyTypes);
            if (m == null) return;
            IEnumerator routine = Host.Call(m, this, null) as IEnumerator;
            if (routine != null && !m_Destroyed) StartCoroutine(routine);
        }

        internal void SendPause(bool paused)
        {
            MethodInfo m = FindMessage(GetType(), "OnApplicationPause", new[] { typeof(bool) });
            if (m != null) Host.Call(m, this, new object[] { paused });
        }

        static MethodInfo FindMessage(Type type, string message, Type[] args)
        {
            MethodInfo m;
            if (s_Messages.TryGetValue((type, message), out m)) return m;
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
            s_Messages[(type, message)] = m;
            return m;
        }
    }
}

// The host side of the engine stand-in (not the engine's own API): the example and the tests load
// scenes and prefabs built in code, run frames at a fixed step and set a frame's key or touch.
// It also holds the frame loop and the lists of live objects.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        static readonly List<Component> s_Components = new List<Component>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
        internal static readonly List<SceneState> s_Scenes = new List<SceneState>();
        internal static SceneState s_ActiveScene;
        internal static SceneState DontDestroyScene = new SceneState("DontDestroyOnLoad");
        static SceneState s_BuildingScene;
        static int s_PrefabDepth;
        static bool s_Dirty;

        public static float FrameTime = 1f / 30f;

        public static bool QuitRequested { get; internal set; }

        public static void Reset()
        {
            foreach (GameObject go in s_GameObjects) go.m_Destroyed = true;
            foreach (Component c in s_Components) c.m_Destroyed = true;
            s_GameObjects.Clear();
            s_Components.Clear();
            s_Coroutines.Clear();
            s_Destroys.Clear();
            foreach (SceneState s in s_Scenes) s.loaded = false;
            s_Scenes.Clear();
            s_ActiveScene = null;
            s_BuildingScene = null;
            s_PrefabDepth = 0;
            DontDestroyScene = new SceneState("DontDestroyOnLoad");
            FrameTime = 1f / 30f;
            Time.s_Time = 0;
            Time.s_DeltaTime = FrameTime;
            Time.s_FrameCount = 0;
            Input.Reset();
            Application.targetFrameRate = -1;
            QuitRequested = false;
        }

        // A new loaded scene; objects made in build belong to it and wake (Awake, OnEnable) after
        // build, in the order they were made.
        public static Scene LoadScene(string name, Action build)
        {
            SceneState scene = new SceneState(name);
            scene.building = true;
            s_Scenes.Add(scene);
            if (s_ActiveScene == null) s_ActiveScene = scene;
            SceneState previous = s_BuildingScene;
            s_BuildingScene = scene;
            int first = s_GameObjects.Count;
            try
            {
                build();
            }
            finally
            {
                s_BuildingScene = previous;
                scene.building = false;
            }
            GameObject[] all = s_GameObjects.ToArray();
            for (int i = 0; i < all.Length; i++)
                if (i >= first || all[i].m_Scene == scene)
                    foreach (Component c in all[i].m_Components.ToArray()) c.Refresh();
            return new Scene(scene);
        }

        // A root outside every scene, as are the objects made in build: never woken nor updated.
        public static GameObject CreatePrefab(string name, Action<GameObject> build)
        {
            s_PrefabDepth++;
            try
            {
                GameObject go = new GameObject(name);
                if (build != null) build(go);
                return go;
            }
            finally
            {
                s_PrefabDepth--;
            }
        }

        public static void Run(float seconds)
        {
            double end = Time.s_Time + seconds;
            while (Time.s_Time < end - 1e-6) Step();
        }

        public static void Step()
        {
            // Time advances by the fixed FrameTime each step, while in Unity deltaTime follows
            // real time.
            Time.s_FrameCount++;
            Time.s_DeltaTime = FrameTime;
            Time.s_Time += FrameTime;
            Input.BeginFrame();

            Component[] comps = s_Components.ToArray();
            foreach (Component c in comps)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.m_OnEnabled && !mb.m_Started && !mb.m_Destroyed)
                {
                    mb.m_Started = true;
                    mb.SendLifecycle("Start");
                }
            }
            // No FixedUpdate or physics step runs here, unlike Unity's frame loop.
            SendToStarted(comps, "Update");
            RunCoroutines(false);
            SendToStarted(comps, "LateUpdate");
            foreach (Component c in s_Components.ToArray())
            {
                if (!c.m_OnEnabled || c.m_Destroyed) continue;
                try
                {
                    c.EngineTick();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            RunCoroutines(true);
            ProcessDestroys();
            Input.EndFrame();
        }

        public static void PressKey(KeyCode key)
        {
            Input.s_NextKeys.Add(key);
        }

        public static void Touch(Vector2 screenPos)
        {
            Input.s_NextTouches.Add(screenPos);
        }

        public static void ApplicationPause(bool paused)
        {
            foreach (Component c in s_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.m_Destroyed && mb.gameObject.IsLive) mb.SendPause(paused);
            }
        }

        internal static SceneState CreationScene
        {
            get { return s_PrefabDepth > 0 ? null : (s_BuildingScene ?? s_ActiveScene); }
        }

        internal static void Register(GameObject go)
        {
            s_GameObjects.Add(go);
        }

        internal static void Register(Component c)
        {
            s_Components.Add(c);
        }

        internal static IEnumerable<GameObject> AllGameObjects()
        {
            for (int i = 0; i < s_GameObjects.Count; i++)
                if (!s_GameObjects[i].m_Destroyed) yield return s_GameObjects[i];
        }

        internal static IEnumerable<Component> AllComponents()
        {
            for (int i = 0; i < s_Components.Count; i++)
                if (!s_Components[i].m_Destroyed) yield return s_Components[i];
        }

        // Calls a script method as the engine does: an exception is logged, not passed on.
        internal static object Call(MethodInfo method, object target, object[] args)
        {
            try
            {
                return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        static void SendToStarted(Component[] comps, string message)
        {
            foreach (Component c in comps)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.m_OnEnabled && mb.m_Started && !mb.m_Destroyed) mb.SendLifecycle(message);
            }
        }

        internal static void StartCoroutine(Coroutine co)
        {
            s_Coroutines.Add(co);
            co.Advance();
        }

        internal static void StopCoroutines(MonoBehaviour owner, System.Collections.IEnumerator routine, Coroutine co)
        {
            foreach (Coroutine c in s_Coroutines)
                if (c.m_Owner == (object)owner && (routine == null || c.m_Routine == routine) && (co == null || c == co))
                    c.m_Done = true;
        }

        // A coroutine that yielded another goes on as soon as that one ends.
        internal static void ResumeWaiters(Coroutine finished)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
                if (co.m_Wait == finished && !co.m_Done) co.Advance();
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
                if (!co.m_Done && co.m_Owner.gameObject.IsLive && co.Ready(endOfFrame)) co.Advance();
            s_Coroutines.RemoveAll(co => co.m_Done);
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            s_Destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + delay));
        }

        internal static void UnloadScene(SceneState scene)
        {
            scene.unloading = true;
        }

        static void ProcessDestroys()
        {
            while (true)
            {
                int i = s_Destroys.FindIndex(d => d.Value <= Time.s_Time + 1e-6);
                if (i < 0) break;
                Object obj = s_Destroys[i].Key;
                s_Destroys.RemoveAt(i);
                DestroyNow(obj);
            }
            foreach (SceneState scene in s_Scenes.ToArray())
            {
                if (!scene.unloading) continue;
                foreach (GameObject go in s_GameObjects.ToArray())
                    if (go.m_Scene == scene && go.transform.parent == null) DestroyNow(go);
                scene.unloading = false;
                scene.loaded = false;
                s_Scenes.Remove(scene);
                if (s_ActiveScene == scene) s_ActiveScene = s_Scenes.Count > 0 ? s_Scenes[0] : null;
                scene.operation.isDone = true;
            }
            if (!s_Dirty) return;
            s_Dirty = false;
            s_GameObjects.RemoveAll(go => go.m_Destroyed);
            s_Components.RemoveAll(c => c.m_Destroyed);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            s_Dirty = true;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                List<GameObject> all = new List<GameObject>();
                CollectTree(go, all);
                foreach (GameObject g in all)
                    foreach (Component c in g.m_Components.ToArray()) Disable(c);
                foreach (GameObject g in all)
                    foreach (Component c in g.m_Components.ToArray())
                        if (c.m_Awoken && !c.m_Destroyed) c.EngineDestroy();
                foreach (GameObject g in all)
                {
                    g.m_Destroyed = true;
                    foreach (Component c in g.m_Components) c.m_Destroyed = true;
                }
                go.transform.SetParentRaw(null);
            }
            else if (comp != null)
            {
                if (comp is Transform)
                {
                    Debug.LogError("Destroying the transform component is not allowed.");
                    return;
                }
                Disable(comp);
                if (comp.m_Awoken) comp.EngineDestroy();
                comp.m_Destroyed = true;
                comp.gameObject.m_Components.Remove(comp);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        static void Disable(Component c)
        {
            if (c.m_OnEnabled)
            {
                c.m_OnEnabled = false;
                c.EngineDisable();
            }
            if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
        }

        static void CollectTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            for (int i = 0; i < go.transform.childCount; i++) CollectTree(go.transform.GetChild(i).gameObject, all);
        }
    }
}

// Stands in for UnityEngine.SceneManagement (Scene, SceneManager) and UnityEngine.AsyncOperation.
// Scenes are built in code by the host (Host.LoadScene); several can be loaded at once.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Only isDone is kept here, whereas Unity's AsyncOperation also reports progress,
        /// allowSceneActivation, priority and a completed event.
        /// </summary>
        public bool isDone { get; internal set; }
    }

    internal sealed class SceneState
    {
        internal readonly string name;
        internal bool loaded = true;
        internal bool building;
        internal bool unloading;
        internal readonly AsyncOperation operation = new AsyncOperation();

        internal SceneState(string name)
        {
            this.name = name;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal readonly SceneState m_State;

        internal Scene(SceneState state)
        {
            m_State = state;
        }

        public string name { get { return m_State == null ? null : m_State.name; } }

        public bool isLoaded { get { return m_State != null && m_State.loaded; } }
    }

    public static class SceneManager
    {
        public static Scene GetSceneByName(string name)
        {
            for (int i = Host.s_Scenes.Count - 1; i >= 0; i--)
                if (Host.s_Scenes[i].name == name) return new Scene(Host.s_Scenes[i]);
            return default(Scene);
        }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            Host.s_ActiveScene = scene.m_State;
            return true;
        }

        // The scene's objects are destroyed at the end of the frame.
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            Scene scene = GetSceneByName(sceneName);
            if (!scene.isLoaded) return null;
            Host.UnloadScene(scene.m_State);
            return scene.m_State.operation;
        }
    }
}

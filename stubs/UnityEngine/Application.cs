// Stands in for UnityEngine.Application: version, targetFrameRate, and Quit/OpenURL, which are logged.
namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = -1;

        public static string version { get { return "1.0"; } }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Host.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }
    }
}

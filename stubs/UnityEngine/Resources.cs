// Stands in for UnityEngine.Resources and TextAsset: Load reads Resources/<path>.json or .txt
// from the folder of the running program (the game's Resources folder is copied there).
using System;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string m_Text;

        public TextAsset(string text)
        {
            m_Text = text;
        }

        public string text { get { return m_Text; } }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (!typeof(T).IsAssignableFrom(typeof(TextAsset))) return null;
            foreach (string ext in new[] { ".json", ".txt" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(file)) return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }
    }
}

// Stands in for Unity's UnityEngine.Shader: only a name; Find hands back a shader of that name.
namespace UnityEngine
{
    public class Shader : Object
    {
        Shader()
        {
        }

        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }
}

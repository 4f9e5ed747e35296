// Stands in for Unity's UnityEngine.Material: a shader, a main colour and the vector parameters
// set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public void SetVector(string name, Vector4 value)
        {
            vectors[name] = value;
        }

        public Vector4 GetVector(string name)
        {
            Vector4 v;
            vectors.TryGetValue(name, out v);
            return v;
        }
    }
}

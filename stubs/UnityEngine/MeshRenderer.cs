// Stands in for Unity's UnityEngine.MeshRenderer: a Renderer of a mesh.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}

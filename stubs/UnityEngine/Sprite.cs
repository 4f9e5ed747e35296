// Stands in for Unity's UnityEngine.Sprite: an image asset, here only its name.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}

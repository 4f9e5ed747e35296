// Stands in for Unity's UnityEngine.Canvas: the root of a UI; only its RectTransform is read.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}

// Stands in for UnityEngine.RectTransform: a UI transform. The anchors sit at the parent's pivot,
// so anchoredPosition is the local x and y; sizeDelta is the rectangle's size.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}

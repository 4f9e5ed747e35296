// Stands in for Unity's UnityEngine.UI.Graphic: the base of drawn UI elements; draws nothing, keeps
// its colour and whether it takes pointer hits.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;

        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
    }
}

// Stand-in for the TextMesh Pro text component: holds text and colour, draws nothing.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}

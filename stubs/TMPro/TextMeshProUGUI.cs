// Stand-in for the TextMesh Pro UI text: the text component as placed on a canvas.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}

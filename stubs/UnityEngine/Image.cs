// Stands in for Unity's UnityEngine.UI.Image: a UI picture showing a sprite, filled up to
// fillAmount (0..1).
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
}

// Stands in for Unity's UnityEngine.Renderer: draws nothing. bounds is the world box of a unit
// mesh under the transform, until something (what sizes the drawn thing) sets it; as in Unity, a
// set box is kept as given.
namespace UnityEngine
{
    public class Renderer : Component
    {
        bool boundsSet;
        Bounds setBounds;

        public Bounds bounds
        {
            get { return boundsSet ? setBounds : Bounds.Under(transform, Vector3.zero, Vector3.one); }
            set
            {
                setBounds = value;
                boundsSet = true;
            }
        }
    }
}

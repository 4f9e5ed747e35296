// Stands in for Unity's UnityEngine.BoxCollider: a box of size around center (both in local
// units), scaled by the transform's lossyScale. Its bounds ignore the object's rotation.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center = Vector3.zero;

        public override Bounds bounds { get { return Bounds.Under(transform, center, size); } }
    }
}

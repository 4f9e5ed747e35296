// Stands in for Unity's UnityEngine.Collider: the base of the shapes Physics.Raycast can hit. A
// plain Collider has no extent; BoxCollider gives it a box.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>World-space box around the shape, following the transform.</summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
}

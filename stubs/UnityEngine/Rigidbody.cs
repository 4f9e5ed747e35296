// Stands in for Unity's UnityEngine.Rigidbody: no forces or collisions; its velocity moves the
// transform every frame.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        internal override void EngineTick()
        {
            transform.position += velocity * Time.deltaTime;
        }
    }
}

// Stands in for Unity's UnityEngine.CharacterJoint: a ragdoll joint. Nothing is simulated; it is
// only found on a model.
namespace UnityEngine
{
    public class CharacterJoint : Component
    {
    }
}

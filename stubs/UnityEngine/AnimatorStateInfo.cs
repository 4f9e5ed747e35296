// Stands in for Unity's UnityEngine.AnimatorStateInfo: handed to StateMachineBehaviour callbacks;
// nothing reads it.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }
}

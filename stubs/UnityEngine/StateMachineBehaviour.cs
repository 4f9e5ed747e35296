// Stands in for Unity's UnityEngine.StateMachineBehaviour: a script on an animator state. Here it
// is added to the Animator with the host's Animator.AddBehaviour and told when a clip ends.
namespace UnityEngine
{
    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}

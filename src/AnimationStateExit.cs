/*
 * Animator state behaviour that deactivates or destroys the animator's GameObject when that state
 * is exited; the choice is made per state in the inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;

public class AnimationStateExit : StateMachineBehaviour
{

    //setable properties
    private enum Behaviour
    {
        DESTROY,
        DISABLE,
    }

    [SerializeField]
    private Behaviour ExitBehaviour = Behaviour.DISABLE;

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        switch (ExitBehaviour)
        {
            case Behaviour.DISABLE:
                animator.gameObject.SetActive(false);
                break;
            case Behaviour.DESTROY:
                GameObject.Destroy(animator.gameObject);
                break;
        }
    }

   
}

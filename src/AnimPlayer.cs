using UnityEngine;

[RequireComponent(typeof(Animator))]
public class AnimPlayer : MonoBehaviour
{

    public string anim;

    /// <summary>
    /// Runs on every enable, not only the first one.
    /// </summary>
    private void OnEnable()
    {
        var animator = GetComponent<Animator>();

        animator.Play(anim);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

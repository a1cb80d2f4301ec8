using UnityEngine;

/// <summary>
/// Intro animation pauses at stopTime (normalized) until the left mouse button is held, then plays
/// on; hasMouseDown stays true, so it pauses only once for the life of this behaviour instance.
/// </summary>
public class zhanDouKaishiAnim : StateMachineBehaviour
{
    public bool hasMouseDown;
    public float stopTime = 0.4f;

    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.speed = 1;
    }
    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!hasMouseDown)
        {
            if (stateInfo.normalizedTime >= stopTime)
            {
                animator.speed = 0;
                if (Input.GetMouseButton(0))
                {
                    animator.speed = 1;
                    hasMouseDown = true;
                }
            }
        }
    }
}

/*
 * Relays Animator state enter and exit callbacks to C# events, so code outside the state machine
 * can react to a state starting or ending; the update, move and IK callbacks are left empty.
 */
using System;
using UnityEngine;

public class AnimationListener : StateMachineBehaviour
{
    /// <summary>
    /// Subscribers get only the Animator, not the state info or the layer index.
    /// </summary>
    public event Action<Animator> OnStateEnterCb;

    public event Action<Animator> OnStateExitCb;

    /// <summary>
    /// Entering the state raises OnStateEnterCb, and leaving it raises OnStateExitCb below.
    /// </summary>
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (this.OnStateEnterCb != null)
        {
            this.OnStateEnterCb(animator);
        }
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (this.OnStateExitCb != null)
        {
            this.OnStateExitCb(animator);
        }
    }

    public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}

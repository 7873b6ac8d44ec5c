using UnityEngine;

public class NumeroAleatorio : StateMachineBehaviour
{
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
      // The integer Range excludes the max, so the first parameter gets 0 or 1 and the second 0 to
      // 3.
      animator.SetInteger("NumeroAleatorio", Random.Range(0, 2));
        animator.SetInteger("NumeroAleatorio2", Random.Range(0, 4));
    }
}

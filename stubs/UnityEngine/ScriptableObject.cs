// A stand-in for the Unity engine: assets that outlive scene loads, and the scripts of animator states.
namespace UnityEngine
{
    public class ScriptableObject : Object { }

    public struct AnimatorStateInfo { }

    // The host calls OnStateEnter when the animator enters the state.
    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}

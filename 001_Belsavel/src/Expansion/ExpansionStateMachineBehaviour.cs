using UnityEngine;

namespace Belsavel.Expansion
{
    /// <summary>
    /// Base for the animator states of an expansion sign. The sign hands itself to every state
    /// when it sets up its animator.
    /// </summary>
    public abstract class ExpansionStateMachineBehaviour : StateMachineBehaviour
    {
        public ExpansionSignBehaviour ExpansionBehaviour { get; set; }
    }
}

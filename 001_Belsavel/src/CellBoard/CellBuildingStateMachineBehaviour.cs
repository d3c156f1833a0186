using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Base for the animator states of a building. CellBuildingBehaviour hands itself to every
    /// state when it sets up the animator.
    /// </summary>
    public abstract class CellBuildingStateMachineBehaviour : StateMachineBehaviour
    {
        public CellBuildingBehaviour BuildingBehaviour { get; set; }
    }
}

/*
 * Gives building state machine behaviours typed access to the building behaviour, cast to
 * AppCellBuildingBehaviour, which throws if it is another type.
 */
using UnityEngine;

using Belsavel.CellBoard;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class AppCellBuildingStateMachineBehaviour : CellBuildingStateMachineBehaviour
    {
        public AppCellBuildingBehaviour AppBuildingBehaviour
        {
            get
            {
                return (AppCellBuildingBehaviour) BuildingBehaviour;
            }
        }
    }
}

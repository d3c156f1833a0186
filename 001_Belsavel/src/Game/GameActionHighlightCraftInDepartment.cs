using UnityEngine;
using Belsavel.Core;
using Belsavel.Actions;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
    /// <summary>
    /// Selects the department object, first setting the product it should highlight.
    /// </summary>
    public class GameActionHighlightCraftInDepartment : IGameAction
    {
        GameObject _departmentObject;
        int _productItemId = -1;

        public GameActionHighlightCraftInDepartment(int productItemId)
        {
            _departmentObject = new GameObject();
            _productItemId = productItemId;
        }

        public void Execute()
        {
            // A negative product id means nothing to highlight, so nothing is selected.
            if (_departmentObject != null && _productItemId >= 0)
            {
                DepartmentEntityBehaviour behavior = _departmentObject.GetComponent<DepartmentEntityBehaviour>();
                if (behavior != null)
                {
                    behavior.HighlightedItemId = _productItemId;
                }

                SelectionManager.Instance.SelectObject(_departmentObject);
            }
        }

        public void Stop()
        {
        }

        public void Undo()
        {
        }
    }
}

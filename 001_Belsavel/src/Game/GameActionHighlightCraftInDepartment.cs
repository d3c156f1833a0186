/*
 * Selects the department that crafts a product and sets the product as its highlighted item. The
 * department is found once, in the constructor, and Execute only acts on that stored result.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Actions;
using Belsavel.GlobalCraftQueue;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
    public class GameActionHighlightCraftInDepartment : IGameAction
    {
        GameObject _departmentObject;
        int _productItemId = -1;

        public GameActionHighlightCraftInDepartment(int productItemId)
        {
            // The department is the one whose craft queue makes the product; with none, nothing
            // is selected.
            IGlobalCraftQueueMessage queue = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().GlobalCraftQueueIdForProductItemId(productItemId).GetFirst();
            // FindObjectsOfType sees only loaded active objects at construction time. Departments
            // added later are missed, and when several match, the last one found wins.
            foreach (DepartmentEntityBehaviour department in UnityEngine.Object.FindObjectsOfType<DepartmentEntityBehaviour>())
            {
                if (queue != null && department.CraftQueueId == queue.BaseGlobalCraftQueue.id)
                {
                    _departmentObject = department.gameObject;
                }
            }
            _productItemId = productItemId;
        }

        public void Execute()
        {
            // Execute does nothing when no department was found. For example, new
            // GameActionHighlightCraftInDepartment(-1) also does nothing because of the id check.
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

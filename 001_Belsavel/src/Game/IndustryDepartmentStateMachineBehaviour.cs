/*
 * Base for department states; DepartmentBehaviour casts CraftingBehaviour and throws if it is
 * another crafting behaviour type.
 */
using UnityEngine;
namespace Belsavel.Game
{
    public class IndustryDepartmentStateMachineBehaviour : CraftingEntityStateMachineBehaviour
    {
        public DepartmentEntityBehaviour DepartmentBehaviour
        {
            get { return (DepartmentEntityBehaviour)CraftingBehaviour; }
        }
    }
}

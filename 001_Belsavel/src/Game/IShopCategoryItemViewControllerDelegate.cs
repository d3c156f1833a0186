/*
 * Handles item presses and supplies slot data and an enabled flag, all by index.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface IShopCategoryItemViewControllerDelegate
    {
        void OnItemPressed(int index);
        AppCategorySlotMessage GetElementData(int index);
        bool IsIndexEnabled(int index);
    }
}

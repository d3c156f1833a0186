/*
 * Exposes the subcategory list and the selected index, answers whether an index is enabled, and
 * receives subcategory taps.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game
{
    public interface IShopSubCategoryCollectionViewControllerDelegate
    {
        List<AppCategorySlotMessage> SubcategoryList { get; }
        bool IsIndexEnabled(int index);
        int SelectedSubCategoryIndex { get; }
        void OnSubCategoryTapped(int index);
    }
}

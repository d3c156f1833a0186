using UnityEngine;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// The shop's part besides job 1's views: the dialog of a locked shop item (no art).
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterShop()
        {
            Prefab("ShopItemLockedDialog", ShopItemLockedDialog);
        }

        /// <summary>
        /// A shop item tapped while it is locked: the item's locked view (its name, lock reason and picture) and its
        /// close button.
        /// </summary>
        static GameObject ShopItemLockedDialog()
        {
            ItemLockedView view = LockedItemView("ShopItemLockedDialog", typeof(Dialog));
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }
    }
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// The items' and parts' info (no art): the tooltip of a shop item or an event prize, a part's tooltip, and the
    /// parts' info dialog.
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterInfo()
        {
            Prefab("ShopItemTooltip", () => View<ShopItemTooltipView>("ShopItemTooltip", typeof(Tooltip)).gameObject);
            Prefab("PartInfoTooltip", () => View<PartItemTooltipView>("PartInfoTooltip", typeof(Tooltip)).gameObject);
            Prefab("PartsInfoDialog", PartsInfoDialog);
        }

        /// <summary>
        /// Where the parts come from: its slots of a part's and a customer's pictures (none: the game gives it no
        /// pictures to show), and its close button.
        /// </summary>
        static GameObject PartsInfoDialog()
        {
            PartsInfoView view = ViewRoot<PartsInfoView>("PartsInfoDialog", typeof(Dialog));
            SetField(view, "_infoViews", new List<GameObject>());
            SetField(view, "_partImages", new List<Image>());
            SetField(view, "_customerImages", new List<Image>());
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }
    }
}

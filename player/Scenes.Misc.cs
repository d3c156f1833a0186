using UnityEngine;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// Views besides the parts' own (no art): the slider of a locked track, the arrow over an item held to lift it and
    /// the spinner over a picture that loads.
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterMisc()
        {
            Prefab("RawGoodsLockedSlider", RawGoodsLockedSlider);
            // Loaded over an item at each tap-and-hold (LocalBoardModeHandler) and over a picture while its model loads
            // (UI3DImage); nothing is looked up on them.
            Prefab("ItemHoldEditModeView", () => new GameObject("ItemHoldEditModeView"));
            Prefab("LoadingSpinner", () => new GameObject("LoadingSpinner", typeof(RectTransform)));
        }

        /// <summary>
        /// A locked track tapped while its unlock can't be paid: its name and the city hall level it needs.
        /// </summary>
        static GameObject RawGoodsLockedSlider()
        {
            return View<RawGoodsLockedSliderView>("RawGoodsLockedSlider", typeof(ReusableView), typeof(ViewShowHideHelper)).gameObject;
        }
    }
}

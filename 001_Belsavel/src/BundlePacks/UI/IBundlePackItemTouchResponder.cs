/*
 * Handles a touch on a bundle pack item, given the touched button's RectTransform and the item.
 */
using UnityEngine;
using Belsavel.CurrencyShop;

namespace Belsavel.BundlePacks.UI
{
    public interface IBundlePackItemTouchResponder
    {
        void OnBundlePackItemTouched(RectTransform sourceButtonTransform, IBundlePackItem bundlePackItem);
    }
}

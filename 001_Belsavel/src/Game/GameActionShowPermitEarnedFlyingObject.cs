/*
 * Animates a permit being earned: icons fly from a start point to the shop's permit icon when the
 * shop is showing, otherwise to the HUD shop permit button. If the shop is still presenting but
 * not yet shown, Execute subscribes to OnViewShow and reruns once the view appears, so the target
 * lookup sees the shop. The adjustment mode controls the displayed permit count around the flight.
 * Stop drops a pending subscription.
 */
using UnityEngine;
using Belsavel.Actions;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class GameActionShowPermitEarnedFlyingObject : IGameAction
    {
        /// <summary>
        /// NEVER leaves the displayed count alone; NORMAL lowers it by the quantity before the
        /// flight and adds the count back on completion; ONCOMPLETE only adds on completion.
        /// </summary>
        public enum DisplayAdjustment
        {
            NEVER,
            NORMAL,
            ONCOMPLETE,
        }

        const string kFlyingObjectPrefabName = "PermitEarnedFlyingObject";

        Permit _permit;
        Vector3 _startPosition;
        /// <summary>
        /// Null when built from a bare position; the flight then starts at the target's size.
        /// </summary>
        Vector2? _startSize;
        float _duration;
        float _delay;
        DisplayAdjustment _adjustmentType;

        public GameActionShowPermitEarnedFlyingObject(Permit permit, RectTransform startRectTransform, float duration = 1f, float delay = 0.5f, DisplayAdjustment adjustmentType = DisplayAdjustment.NORMAL)
        {
            _permit = permit;
            // Position and size are read once here, not when Execute runs.
            _startPosition = startRectTransform.position;
            _startSize = startRectTransform.sizeDelta;
            _duration = duration;
            _delay = delay;
            _adjustmentType = adjustmentType;
        }

        public GameActionShowPermitEarnedFlyingObject(Permit permit, Vector3 startPosition, float duration = 1f, float delay = 0.5f, DisplayAdjustment adjustmentType = DisplayAdjustment.NORMAL)
        {
            _permit = permit;
            _startPosition = startPosition;
            _startSize = null;
            _duration = duration;
            _delay = delay;
            _adjustmentType = adjustmentType;
        }

        public void Execute()
        {
            if (ShopViewController.Instance.IsPresenting && !ShopViewController.Instance.IsShowing)
            {
                ShopViewController.OnViewShow += HandleShopViewShown;
                return;
            }

            var permitItem = ItemFactory.LoadById<IAppItem> (_permit.appItem.ItemId);
            // With an invalid item, nothing is animated and no display value changes.
            if (!permitItem.IsValid()) {
                return;
            }

            RectTransform permitButtonRect = null;
            if (ShopViewController.Instance.IsShowing)
            {
                permitButtonRect = Registry<RectTransform>.Instance.NamedObject("SHOP_PERMIT_ICON");
            }
            else
            {
                permitButtonRect = Registry<RectTransform>.Instance.NamedObject("HUD_SHOP_PERMIT_BUTTON");
            }

            if (_adjustmentType == DisplayAdjustment.NORMAL) {
                // Lowering up front keeps the counter from showing the earned permits before the
                // icons land.
                DisplayValueManager.AdjustDisplayValue (AppDisplayValueManager.GetKeyForPermit (_permit), -_permit.quantity);
            }

            if (permitButtonRect != null)
            {
                // Captured as locals for the completion callback.
                int categoryId = _permit.appItem.CellBoardItem.SubCategory;
                int count = _permit.quantity;
                // Delay only applies to multi-icon flights: count 1 gives 0, count 3 uses _delay
                // (0.5 by default).
                FlyingObjectConfig config = new FlyingObjectConfig {
                    prefabName = kFlyingObjectPrefabName,
                    imageUrl = permitItem.CellBoardItem.Thumbnail,
                    startWorldPosition = _startPosition,
                    targetWorldPosition = permitButtonRect.position,
                    startSize = _startSize ?? permitButtonRect.sizeDelta,
                    targetSize = permitButtonRect.sizeDelta,
                    duration = _duration,
                    count = count,
                    delay = (count <= 1) ? 0 : _delay,
                    completionCallback = () => {
                        if (_adjustmentType == DisplayAdjustment.NORMAL || _adjustmentType == DisplayAdjustment.ONCOMPLETE) {
                            DisplayValueManager.AdjustDisplayValue (AppDisplayValueManager.GetKeyForPermit (categoryId), count);
                        }
                    }
                };

                FlyingObjectViewController.Present(new FlyingObjectViewController(config));
            }
        }

        public void Stop()
        {
            ShopViewController.OnViewShow -= HandleShopViewShown;
        }

        public void Undo()
        {
        }

        void HandleShopViewShown()
        {
            // Unsubscribing first makes the handler run once; Execute then finds the shop showing.
            ShopViewController.OnViewShow -= HandleShopViewShown;
            Execute();
        }
    }
}

/*
 * Shows a tooltip for a raw good, given by craft id and anchored to a parent rect. The craft
 * record is looked up once at construction. Present creates the tooltip asynchronously, and the
 * load callback fills it from that record and shows it. Dismiss cancels a pending load and hides a
 * shown tooltip, while RemoveView destroys the view object directly.
 */
using Belsavel.UI;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Crafting;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.Game
{
    public class RawGoodsTooltipViewController
    {
        RawGoodsTooltipView _tooltipView;

        RectTransform _parentTransform;
        AppCraftMessage _craftItem;
        /// <summary>
        /// Starts as an empty request so that Dismiss can call Cancel even before Present has run.
        /// </summary>
        ViewLoadRequest _viewLoadRequest = new ViewLoadRequest();

        Direction? _direction;
        bool       _persistent;

        public RawGoodsTooltipViewController(RectTransform inParent, int craftId, Direction? direction = null, bool persistent = false)
        {
            _parentTransform = inParent;
            // Loaded once here. CityHallLevelLock and ItemName both tolerate a null result.
            _craftItem = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(craftId);
            _direction = direction;
            _persistent = persistent;
        }

        public static void Present(RawGoodsTooltipViewController controller)
        {
            controller.ShowView();
        }

        private void ShowView()
        {
            _viewLoadRequest = ViewManagerRegistry.MainViewManager.Create<Tooltip>("RawGoodsTooltip", delegate(Tooltip tooltip) 
            {
                _tooltipView = tooltip.GetComponent<RawGoodsTooltipView>();

                ReloadData();

                // Without a direction, the view's own Offset positions the tooltip; with one,
                // ShowOnView receives that direction.
                if (null == _direction)
                    tooltip.Offset = _tooltipView.Offset;

                // A persistent tooltip is not hidden by a touch outside it; neither kind hides when
                // the tooltip itself is touched.
                tooltip.SetHideFlags(hideOnDrag: false, hideOnTouchDown: false, hideOnTouchUp: false, hideOnTouchOutside: !_persistent);
                tooltip.ShowOnView(_parentTransform, _direction);
            });
        }

        public void Dismiss()
        {
            _viewLoadRequest.Cancel();

            if (_tooltipView != null)
            {
                _tooltipView.GetComponent<Tooltip>().Hide();
                _tooltipView = null;
            }
        }

        public void RemoveView()
        {
            if (_tooltipView != null)
            {
                GameObject.Destroy(_tooltipView.gameObject);
                _tooltipView = null;
            }
        }

        /// <summary>
        /// True once the load callback has stored the view, until Dismiss or RemoveView clears it.
        /// </summary>
        public bool IsShowing {
            get {
                return null != _tooltipView;
            }
        }

        public int CityHallLevelLock {
            get {
                if (null == _craftItem)
                    return 0;
                return _craftItem.requiredCityHallLevel;
            }
        }

        public string ItemName {
            get {
                if (null == _craftItem)
                    return string.Empty;
                return _craftItem.BaseCraft.name;
            }
        }

        /// <summary>
        /// Requires _tooltipView to be set, so it is only valid after the load callback and before
        /// Dismiss or RemoveView.
        /// </summary>
        public void ReloadData()
        {
            _tooltipView.Configure(new RawGoodsTooltipViewConfig
            {
                itemName            = ItemName,
                lockedCityHallLevel = CityHallLevelLock,
            });
        }
    }
}

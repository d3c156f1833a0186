/*
 * Shows and hides a tooltip that describes one craft. The constructor looks the craft up by id
 * once. Present asks the main view manager to create a Tooltip, and the load callback anchors it
 * to the parent transform in the given direction, then fills in the craft name and detail text.
 * IsShowing becomes true only after that callback has run, and Dismiss cancels the load request
 * before hiding any tooltip that is shown.
 */
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Crafting;
using UnityEngine;
using Belsavel.GlobalCraftQueue;

namespace Belsavel.Game
{
    public class CraftUnlockItemTooltipViewController
    {
        CraftUnlockItemTooltipView _craftItemTooltip;
        RectTransform _parentTransform;
        AppCraftMessage _craft;
        Direction _direction;
        ViewLoadRequest _viewLoadRequest = new ViewLoadRequest();

        public CraftUnlockItemTooltipViewController(RectTransform parentTransform, int craftId, Direction direction)
        {
            _parentTransform = parentTransform;
            _craft = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(craftId);
            _direction = direction;
        }

        public static void Present(CraftUnlockItemTooltipViewController controller)
        {
            controller.ShowView();
        }

        void ShowView()
        {
            _viewLoadRequest = ViewManagerRegistry.MainViewManager.Create<Tooltip>("CraftUnlockItemTooltip",
            delegate (Tooltip tooltip)
            {
                tooltip.ShowOnView(_parentTransform, _direction);
                _craftItemTooltip = tooltip.GetComponent<CraftUnlockItemTooltipView>();
                _craftItemTooltip.Configure(new CraftUnlockItemTooltipViewConfig
                    {
                        craftName = _craft.GetName(),
                        craftFlavorText = _craft.BaseCraft.detail,
                    });
            });
        }

        public bool IsShowing()
        {
            return _craftItemTooltip != null;
        }

        public void Dismiss()
        {
            // The request is cancelled even if the view has already loaded. Because
            // _viewLoadRequest starts as a fresh request, calling Dismiss before Present still has
            // a request to cancel.
            _viewLoadRequest.Cancel();

            if (_craftItemTooltip != null)
            {
                _craftItemTooltip.GetComponent<Belsavel.UI.Tooltip>().Hide();
                // Clearing the reference makes IsShowing false, and a repeated Dismiss then skips
                // the hide.
                _craftItemTooltip = null;
            }
        }
    }
}

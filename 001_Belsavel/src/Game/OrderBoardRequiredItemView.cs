/*
 * Displays one required item of an order-board order, driven entirely by the config its controller
 * passes to Configure. Each Configure resets every container, picks one base look (hidden,
 * completed or in progress), then adds at most one action overlay (collect, queued or get more)
 * when the item is visible, unfinished and buttons are allowed. While the item is crafting, a
 * coroutine polls about once a second and, when the craft's remaining time has passed, calls the
 * controller's TimerComplete, which refreshes the parent board. Button handlers forward presses to
 * the same controller, so Configure must have run before any press.
 */
using System.Collections;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class OrderBoardRequiredItemView : MonoBehaviour, IConfigurable<OrderBoardRequiredItemViewConfig>
    {
        [SerializeField]
        Image _itemImage;
        [SerializeField]
        Button _tooltipButton;
        [SerializeField]
        RectTransform _tooltipLocator;
        [SerializeField]
        Toggle _backgroundToggle;
        [SerializeField]
        GameObject _inProgressContainer;
        [SerializeField]
        FontController _inProgressQuantity;
        [SerializeField]
        GameObject _completeContainer;
        [SerializeField]
        FontController _completeQuantity;
        [SerializeField]
        GameObject _getMoreContainer;
        [SerializeField]
        GameObject _collectContainer;
        [SerializeField]
        Button _collectButton;
        [SerializeField]
        GameObject _inQueueContainer;

        OrderBoardRequiredItemViewController _controller;
        /// <summary>
        /// Handle of the running crafting-poll coroutine, or null; kept so the next Configure can
        /// stop it before deciding whether to start another.
        /// </summary>
        Coroutine _craftingTimer;

        /// <summary>
        /// Used by the controller as the start position of the item's flying animation toward the
        /// business.
        /// </summary>
        public Transform FlyingItemTransform
        {
            get { return _itemImage.transform; }
        }

        public void Configure(OrderBoardRequiredItemViewConfig config)
        {
            _controller = config.controller;

            // The same view is reconfigured on every refresh, so the old state and any running
            // timer are cleared first; without the stop, each refresh while crafting would add
            // another polling coroutine.
            ResetState();
            StopCraftingTimer();

            if (config.isHidden)
            {
                SetupHiddenViews();
            }
            else if (config.isCompleted)
            {
                SetupCompleteViews();
            }
            else
            {
                SetupInProgressViews();
            }

            // Branches run in priority order: ready-to-collect beats crafting, which beats queued,
            // and anything else offers get more. Crafting reuses the queued overlay and also
            // starts the timer.
            if (!config.isHidden && !config.isCompleted && !config.hideButtons)
            {
                if (config.isReadyToCollect)
                {
                    SetupCollectViews();
                }
                else if (config.isCrafting)
                {
                    StartCraftingTimer();
                    SetupQueuedViews();
                }
                else if (config.isQueued)
                {
                    SetupQueuedViews();
                }
                else
                {
                    SetupGetMoreViews();
                }
            }

            // A hidden item has its image disabled, so its thumbnail is not loaded.
            if (_itemImage.enabled)
            {
                _itemImage.AsyncLoadSprite(_controller.Thumbnail);
            }
        }

        public void OnButtonPressed()
        {
            _controller.ShowTooltipForView(_tooltipLocator);
        }

        public void OnGetMorePressed()
        {
            _controller.GetMore();
        }

        public void OnCollectPressed()
        {
            _controller.Collect();
        }

        void ResetState()
        {
            _itemImage.enabled = true;
            _completeContainer.SetActive(false);
            _inProgressContainer.SetActive(false);
            _getMoreContainer.SetActive(false);
            _collectContainer.SetActive(false);
            _inQueueContainer.SetActive(false);
        }

        void SetupCompleteViews()
        {
            _completeContainer.SetActive(true);
            // Fulfilled over required, with group separators from the current culture, e.g. 1200
            // and 1500 become "1,200/1,500" under an English culture.
            _completeQuantity.text = _controller.FulfilledCount.ToString("n0") + "/" + _controller.RequiredCount.ToString("n0");
            _backgroundToggle.SetIsOn(true);
        }

        void SetupInProgressViews()
        {
            _inProgressContainer.SetActive(true);
            _inProgressQuantity.text = _controller.FulfilledCount.ToString("n0") + "/" + _controller.RequiredCount.ToString("n0");
            _backgroundToggle.SetIsOn(false);
        }

        void SetupCollectViews()
        {
            _collectContainer.SetActive(true);
            // The button is made interactable each time the collect overlay is shown; ResetState
            // only hides its container.
            _collectButton.interactable = true;
        }

        void SetupGetMoreViews()
        {
            _getMoreContainer.SetActive(true);
        }

        void SetupQueuedViews()
        {
            _inQueueContainer.SetActive(true);
        }

        void SetupHiddenViews()
        {
            _itemImage.enabled = false;
        }

        void StartCraftingTimer()
        {
            _craftingTimer = StartCoroutine(RefreshOnCraftingTimerComplete());
        }

        void StopCraftingTimer()
        {
            if (_craftingTimer != null)
            {
                StopCoroutine(_craftingTimer);
                _craftingTimer = null;
            }
        }

        IEnumerator RefreshOnCraftingTimerComplete()
        {
            // The deadline is fixed once from the controller's remaining time, in TimeUtils.Now
            // units: with Now at 1000 and 30 remaining it is 1030, and the loop wakes about every
            // second until Now reaches it.
            long timeWhenReady = TimeUtils.Now + _controller.TimeUntilReady;

            while (TimeUtils.Now < timeWhenReady)
            {
                yield return new WaitForSeconds(1.0f);
            }

            // The controller refreshes the parent board so the item's new state can be shown.
            _controller.TimerComplete();
        }
    }
}

/*
 * Presents the gem-upsell dialog when the player lacks gems, lists up to two gem packs, and runs
 * the purchase flow with tracking. As in the coin version, the view's show triggers
 * InitializeItemViews, and the factory callback sorts the packs, logs the view and refreshes the
 * pool. A purchase shows a processing dialog. On success it blocks touches and presents a
 * confirmation; when that completes, gems fly from the bought cell to the HUD gem icon, which
 * re-enables touches and raises OnPurchaseComplete. Errors show a message dialog, and closing
 * without a purchase logs a Dismissed event.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.CurrencyShop;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;

namespace Belsavel.Game {
    public class NotEnoughGemsViewController : ICurrencyShopItemDataSource, ICurrencyShopDelegate, INotEnoughCurrencyDataSource, INotEnoughCurrencyDelegate, IViewControllerPoolDelegate<CurrencyShopItemViewController>,
                                               IViewEventSubscriber, IViewDismissSubscriber {
        #region variables
        /// <summary>
        /// Caps how many product ids are logged in the Viewed and Dismissed events.
        /// </summary>
        private const int kMaxNumberOfPacksToDisplay = 2;
        private Dialog _dialog;
        private RectTransform _shopItemViewsContainer;
        private ViewControllerPool<CurrencyShopItemViewController> _currencyShopItemViewControllerPool;
        private int _currencyCount;
        /// <summary>
        /// Starts empty so that BonusAmount and the dismissal log work before packages arrive. It
        /// is then replaced by the factory's list, sorted by price.
        /// </summary>
        private List<ICurrencyShopItem> _favorPurchasables;
        /// <summary>
        /// Index and item of the last tapped pack, kept for the success, error and confirmation
        /// callbacks, which do not receive them.
        /// </summary>
        private int _lastPurchaseAttemptedIndex;
        private ICurrencyShopItem _lastPurchaseAttemptedItem;
        private NotEnoughCurrencyView _notEnoughCurrencyView;
        /// <summary>
        /// Set by a successful purchase; it suppresses the Dismissed tracking event when the dialog
        /// closes.
        /// </summary>
        private bool _purchasedPack;
        #endregion

        #region notifications
        /// <summary>
        /// The static events start with an empty delegate, so raising them with no subscribers does
        /// not throw. Their subscribers are shared across all instances.
        /// </summary>
        public static event Action OnPurchaseComplete = delegate {};
        public static event Action OnPurchaseDismissed = delegate {};
        #endregion

        #region public functions
        public NotEnoughGemsViewController(int currencyCount) {
            _currencyCount = currencyCount;
            _favorPurchasables = new List<ICurrencyShopItem>();
            _currencyShopItemViewControllerPool = new ViewControllerPool<CurrencyShopItemViewController>(this);
        }

        public static void Present(NotEnoughGemsViewController controller, ViewPresentation type) {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        public void ShowView() {
            MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create<Dialog>("NotEnoughCurrencyDialog", delegate(Dialog dialog) {
                _dialog = dialog;
                Singleton<HUDStack>.Instance.Push(HUDStack.State.Currency);

                _notEnoughCurrencyView = _dialog.GetComponent<NotEnoughCurrencyView>();
                _notEnoughCurrencyView.Configure(this);
	
	            _dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                _dialog.GetOrAddComponent<SnapshotRemovalBehavior>();                
                _dialog.SubscribeToViewEvents(this);
                _dialog.Show();
            });
        }

        public void OnViewDismiss(GameObject view) {
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Currency);
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);

            // Only when no pack was bought are the first two sorted product ids logged as
            // dismissed.
            if (!_purchasedPack) {
                var productIds = new List<string>();
                for (var i = 0; i < kMaxNumberOfPacksToDisplay && i < _favorPurchasables.Count; i++) {
                    productIds.Add(_favorPurchasables[i].ItemId.ToString());
                }
                IAPTrackUtils.LogGemUpsellIAP("Dismissed", "Success", false, productIds, null, _currencyCount, string.Empty, false);
            }

            _currencyShopItemViewControllerPool.Clear();
            _dialog.UnsubscribeToViewEvents(this);
        }
        #endregion

        #region ViewControllerPoolDelegate
        public CurrencyShopItemViewController MakePoolableViewController(int index) {
            CurrencyShopItemViewController viewController = new CurrencyShopItemViewController(_shopItemViewsContainer.gameObject, this, this, _favorPurchasables[index], "CurrencyShopGemCell", true, index);
            return viewController;
        }
        #endregion

        #region ICurrencyShopItemDataSource
        /// <summary>
        /// The bonus is the reward above what the cheapest pack's rate would give at this price,
        /// rounded. For example, if the cheapest pack is price 100 for 1000 gems (rate 10), a pack
        /// at price 500 for 6000 gems gets 6000 - 500*10 = 1000. Indexes past the list, including
        /// every index before packages load, return 0.
        /// </summary>
        public int BonusAmount(int itemIndex) {
            if (itemIndex >= _favorPurchasables.Count) {
                return 0;
            }

            ICurrencyShopItem firstItem = _favorPurchasables.GetFirst();
            ICurrencyShopItem currentItem = _favorPurchasables[itemIndex];
            return (int)Mathf.Round(currentItem.RewardAmount - currentItem.Price * ((float)firstItem.RewardAmount / (float)firstItem.Price));
        }
		
		public void ConfigurePoolableViewController(CurrencyShopItemViewController viewController, int index) {
		}

		public int PoolCount {
			// At most two cells, for the two cheapest packs.
			get { return Math.Min(2, _favorPurchasables.Count); }
		}
		#endregion
	
		#region INotEnoughCurrencyDataSource
		public string HeaderText { 
			get { return AppSharedStrings.UpsellFavorTitle; }
		}
		
		public string RequiredActionText {
			get { return string.Format(AppSharedStrings.UpsellFavorBody, _currencyCount.ToString("n0")); }
		}
		
		public bool ShouldShowMultiOptionDescriptor {
			get { return true; }
		}
		
		public INotEnoughCurrencyDelegate NotEnoughCurrencyDelegate { 
			get { return this; }
		}
		#endregion

		#region private
		private void GetGemPackages(List<ICurrencyShopItem> items) {
			// items and _favorPurchasables are the same list, so the in-place sort means the
			// Viewed log below reads the sorted order.
			_favorPurchasables = items;
			_favorPurchasables.Sort(delegate(ICurrencyShopItem itemA, ICurrencyShopItem itemB) {
				return itemA.Price.CompareTo(itemB.Price);
			});
			var productIds = new List<string>();
			for (var i = 0; i < kMaxNumberOfPacksToDisplay && i < items.Count; i++) {
				productIds.Add(items[i].ItemId.ToString());
			}
			IAPTrackUtils.LogGemUpsellIAP("Viewed", "Success", true, productIds, null, _currencyCount, string.Empty, true);
			_currencyShopItemViewControllerPool.Refresh();
		}
		#endregion
		
		#region INotEnoughCurrencyDelegate
		public void InitializeItemViews(RectTransform partsContainer) {
			_shopItemViewsContainer = partsContainer;
            CurrencyPackageFactory.Instance.GetFavorPackages(_currencyCount, GetGemPackages);
		}
		
		public void OnClosePressed() {
			OnPurchaseDismissed();
			_dialog.Hide();
		}
		
		public void OnPurchasePressed(ICurrencyShopItem item, int index) {
            // The processing dialog is shown before the purchase starts, and each outcome callback
            // dismisses it.
            HandlePurchasePending();
            _lastPurchaseAttemptedIndex = index;
            _lastPurchaseAttemptedItem = item;
            IAPTrackUtils.LogGemUpsellIAP("BuyClicked", "Success", false, null, item, _currencyCount, string.Empty, false);
			item.Purchase(PurchaseSuccessCallback, PurchaseErrorCallback, CancelPurchaseCallback);
		}		
		#endregion

		#region private
		private void PurchaseSuccessCallback(string successMessage) {
            // Touches are blocked from here until the gem flight ends in
            // HandleOnAnimationComplete.
            ProcessingViewController.Dismiss();
            SetInteractionEnabled(false);
            IAPTrackUtils.LogGemUpsellIAP("ResponseReceived", "Success", false, null, _lastPurchaseAttemptedItem, _currencyCount, string.Empty, false);
			_purchasedPack = true;
			// The cell at the tapped index supplies the confirmation's image path and reward
			// amount.
			var viewController = _currencyShopItemViewControllerPool[_lastPurchaseAttemptedIndex];
			CurrencyShopConfirmationViewController controller = new CurrencyShopConfirmationViewController(viewController.ImagePath, viewController.RewardAmount, true, OnPurchaseConfirmationComplete);
			CurrencyShopConfirmationViewController.Present(controller, ViewPresentation.Immediate);
			HandlePurchaseComplete();
        }

        private void OnPurchaseConfirmationComplete() {
            // The bought cell's rect is looked up by the shop prefix plus the tapped index.
            RectTransform lastBoughtRect = Registry<RectTransform>.Instance.NamedObject(CurrencyShopViewController.kCurrencyShopItemRectTransformRegistryPrefix + _lastPurchaseAttemptedIndex);
            RectTransform gemRect = Registry<RectTransform>.Instance.NamedObject("HUD_GEM_IMAGE");
            // Without a registered HUD gem image no flight is presented, so
            // HandleOnAnimationComplete is not reached from here.
            if (gemRect != null) {
                IFlyingObjectConfig config = new FlyingObjectConfig {
                    prefabName = "CurrencyShopFlyingReward",
                    imageUrl = "icon_gem.png",
                    startWorldPosition = lastBoughtRect.position,
                    targetWorldPosition = gemRect.position,
                    duration = _notEnoughCurrencyView.purchaseAnimationDuration,
                    delay = 0.15f,
                    count = (_lastPurchaseAttemptedIndex + 4) / 2,
                    completionCallback = HandleOnAnimationComplete
                };
    
                FlyingObjectViewController viewController = new FlyingObjectViewController(config);
                FlyingObjectViewController.Present(viewController);
            }
        }
        
        private void HandlePurchasePending() {
			var viewController = new ProcessingViewController("ProcessingViewDialog");
			ProcessingViewController.Present(viewController, ViewPresentation.Immediate);
        }

        private void HandlePurchaseComplete() {
            ProcessingViewController.Dismiss();
        }

        private void HandleOnAnimationComplete() {
            SetInteractionEnabled(true);
            OnPurchaseComplete();
        }

        /// <summary>
        /// Shows the error text under the failure title and removes the processing dialog, while
        /// the upsell dialog stays open.
        /// </summary>
        private void PurchaseErrorCallback(string errorMsg) {
            IAPTrackUtils.LogGemUpsellIAP("ResponseReceived", "Failed", false, null, _lastPurchaseAttemptedItem, _currencyCount, errorMsg, false);
            string title = AppSharedStrings.FailMessageTitle;
			MessageViewController viewController = new MessageViewController(title, errorMsg, "MessageDialog");
			MessageViewController.Present(viewController, ViewPresentation.Immediate);
			HandlePurchaseComplete();
        }
         
        /// <summary>
        /// Cancelling only removes the processing dialog and leaves the upsell open.
        /// </summary>
        private void CancelPurchaseCallback() { 
			HandlePurchaseComplete();
        }

        private TouchEatingViewController _touchEatingViewController;
        /// <summary>
        /// Follows the same single-blocker rule as the daily bonus handler: presents one
        /// touch-eating view on disable only if none is held, and dismisses and clears it on
        /// enable. This one passes 0f where that one passes 5f.
        /// </summary>
        private void SetInteractionEnabled(bool enabled) {
            if (enabled) {
                if (_touchEatingViewController != null) {
                    _touchEatingViewController.Dismiss();
                    _touchEatingViewController = null;
                }
            } else {
                if (_touchEatingViewController == null) {
                    _touchEatingViewController = new TouchEatingViewController(TouchEatingViewController.Type.AboveUI, 0f);
                    TouchEatingViewController.Present(_touchEatingViewController);
                }
            }
        }

		#endregion
    }
}

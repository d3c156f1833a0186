/*
 * Runs the in-game currency shop dialog. It has a coin tab, whose packages come from game-context
 * data and are bought with gems, and a gem tab, whose packages come from an asynchronous
 * store-product request. One lazily created singleton presents the dialog and fills a
 * view-controller pool with one cell controller per item view. It starts purchases and routes the
 * success, error and cancel callbacks through a shared "last attempted index". After a confirmed
 * purchase it plays a flying-reward animation toward the HUD counter, blocking touches until it
 * ends. Dismissing the dialog clears the pool and drops the singleton, so the next access starts
 * from empty state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.CurrencyShop;
using Belsavel.Currency;
using Belsavel.BundlePacks;
using Belsavel.BundlePacks.UI;
using Belsavel.Rewards.FlyingObject;

namespace Belsavel.Game
{   

    public class CurrencyShopViewController : ICurrencyShopItemDataSource, ICurrencyShopDelegate, IViewControllerPoolDelegate<IPoolableViewController>, IViewEventSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Raised at the end of OnPurchaseConfirmationComplete, after the item views have been
        /// refreshed, and only if at least one handler is attached.
        /// </summary>
        public static event Action OnPurchaseConfirmed;

        private CurrencyShopView _shopView = null;
        /// <summary>
        /// Set by OnPurchasePressed and read later by the purchase callbacks and the reward
        /// animation. It indexes both _currencyShopItemList and the registry key of the purchased
        /// cell.
        /// </summary>
        private int _lastPurchaseAttemptedIndex;
        /// <summary>
        /// The cell GameObjects supplied by the view for the current tab. Their count, not the item
        /// list's count, sets PoolCount.
        /// </summary>
        private List<GameObject> _itemViews = null;
        private List<ICurrencyShopItem> _currencyShopItemList;
        private TouchEatingViewController _touchEatingViewController = null;
        /// <summary>
        /// Registry key prefix: the cell at index 2 is looked up as the prefix followed by "2".
        /// </summary>
        public static string kCurrencyShopItemRectTransformRegistryPrefix = "CURRENCY_SHOP_ITEM_PREFIX";

        private bool _showingGems = false;

        /// <summary>
        /// With a live view, the setter calls ShowGemShop or ShowCoinShop before storing the value.
        /// Those methods compare against the old field value, so only a real change of tab rebuilds
        /// the items. Without a view, only the flag is stored.
        /// </summary>
        public bool ShowingGems
        {
            get
            {
                return _showingGems;
            }
            set
            {
                if (_shopView != null)
                {
                    if (value == true)
                    {
                        ShowGemShop();
                    }
                    else
                    {   
                        ShowCoinShop();
                    }
                }
                this._showingGems = value;
            }
        }


        /// <summary>
        /// Created with this controller as its delegate, so it pulls PoolCount and
        /// MakePoolableViewController from here whenever it is refreshed.
        /// </summary>
        private ViewControllerPool<IPoolableViewController> _currencyShopItemViewControllerPool;

        private static CurrencyShopViewController _instance = null;

        /// <summary>
        /// Built lazily on first access; OnViewDismiss sets it back to null, so the next access
        /// creates a new controller with an empty pool and the coin tab selected.
        /// </summary>
        public static CurrencyShopViewController Instance {
			get {
				if (_instance == null) {
					_instance = new CurrencyShopViewController ();
				}
				return _instance;
			}
			private set {
				_instance = value;
			}
		}

        /// <summary>
        /// Private so that instances come only from Instance.
        /// </summary>
        private CurrencyShopViewController ()
        {
            _currencyShopItemViewControllerPool = new ViewControllerPool<IPoolableViewController> (this);
        }

		/// <summary>
		/// Does nothing while a shop view exists. ShowView is queued as a delegate so that
		/// OnViewDismiss can later remove the same entry from the presentation manager.
		/// </summary>
		public void Present (ViewPresentation type)
        {
            if (_shopView == null) {
                ViewPresentationManager.Instance.Push (ShowView, type);
            }
		}

        public void ShowView ()
        {
            // Pauses the main canvas behind the dialog; the SnapshotRemovalBehavior added below is
            // attached to the same dialog.
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay ();

            // The dialog is created asynchronously, so _shopView is only assigned inside this
            // callback, not when ShowView returns.
            ViewManagerRegistry.MainViewManager.Create<Dialog>("CurrencyShopDialog", delegate(
                Dialog dialog) {
                // Pushes the Currency HUD state, which OnViewDismiss removes again.
                HUDStack.Instance.Push<HUDStack.State>(HUDStack.State.Currency);

                this._shopView = dialog.GetComponent <Belsavel.Game.CurrencyShopView>();
                this._shopView.Configure (this);

                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                // Subscribing is what routes OnViewDismiss back to this controller when the dialog
                // closes.
                dialog.SubscribeToViewEvents (this);
		        dialog.Show ();
		    });
		}

        /// <summary>
        /// Compares the item's reward with what its price would buy at the rate of the item
        /// returned by GetFirst. Example: a baseline of 1000 for price 100 gives a rate of 10, so
        /// an item giving 6000 for 500 has a bonus of 6000 − 5000 = 1000. An index at or past the
        /// list's end returns 0.
        /// </summary>
        public int BonusAmount (int itemIndex)
        {
            if (itemIndex >= _currencyShopItemList.Count) {
                return 0;
            }

            ICurrencyShopItem bestDeal = _currencyShopItemList.GetFirst<ICurrencyShopItem>();
            ICurrencyShopItem currentItem = _currencyShopItemList [itemIndex];

            return (int)Mathf.Round (currentItem.RewardAmount - currentItem.Price * ((float)bestDeal.RewardAmount / (float)bestDeal.Price));
        }

        #region ICurrencyShopItemDataSource implementation

        public IPoolableViewController MakePoolableViewController (int index)
        {
            // The pool is sized by _itemViews, which can be longer than the item list, so an extra
            // index gets a null item.
            ICurrencyShopItem currentItem = index < _currencyShopItemList.Count ? _currencyShopItemList [index] : null;
            bool isLastItemInList = index == _currencyShopItemList.Count - 1; 

            string reuseIdentifier = "CurrencyShopCoinCell";
            // When bundle packs are enabled, the last cell shows a bundle pack instead of the last
            // currency item.
            bool showBundlePacks = BundlePacksManager.Instance.ShouldShowBundlePack ();

            if (showBundlePacks == true && isLastItemInList == true)
            {
                CurrencyShopBundlePackViewController currencyShopBundlePackViewController = 
                new CurrencyShopBundlePackViewController (_itemViews[index], this);

                return currencyShopBundlePackViewController;
            }


            // The last cell uses a "Special" reuse identifier on both tabs; every other cell uses
            // the plain gem or coin identifier.
            if (ShowingGems == true) {

                if (isLastItemInList == true) {
                    reuseIdentifier = "CurrencyShopGemSpecialCell";
                } else {
                    reuseIdentifier = "CurrencyShopGemCell";
                }

            } else {

                if (isLastItemInList == true) {
                    reuseIdentifier = "CurrencyShopCoinSpecialCell";
                } else {
                    reuseIdentifier = "CurrencyShopCoinCell";
                }
            }

            CurrencyShopItemViewController currencyShopItemViewController = new CurrencyShopItemViewController (
                _itemViews[index],
                this,
                this,
                currentItem,
                reuseIdentifier,
                ShowingGems, 
                /*itemIndex*/ index);

            return currencyShopItemViewController;
        }

        /// <summary>
        /// Left empty; all configuration happens when the controller is created in
        /// MakePoolableViewController.
        /// </summary>
        public void ConfigurePoolableViewController (IPoolableViewController viewController, int index)
        {
        }

        public int PoolCount {
            get {
                return _itemViews.Count;
            }
        }

        #endregion

        #region IViewDismissSubscriber implementation

        /// <summary>
        /// When leaving from the gem tab, logs a "Dismissed" event so that views can be compared
        /// with buys and cancels.
        /// </summary>
        public void OnViewDismiss (GameObject view)
        {
            if (ShowingGems)
            {
                //Successful view viewing to track % drop of view vs. buy/cancel
                IAPTrackUtils.LogCurrencyShopIAP("Dismissed", "Success", false, null, null);
            }

            // Teardown order: remove the HUD state and the queued presentation, clear the pool,
            // unsubscribe, then drop the view and the singleton so nothing keeps this instance
            // alive.
            HUDStack.Instance.Remove<HUDStack.State>(HUDStack.State.Currency);

            ViewPresentationManager.Instance.Remove (ShowView);

            _currencyShopItemViewControllerPool.Clear ();
            view.GetComponent<Dialog> ().UnsubscribeToViewEvents (this);
            this._shopView = null;
            CurrencyShopViewController.Instance = null;
        }
        #endregion

        /// <summary>
        /// Clears the pool before swapping _itemViews, so old cell controllers are never paired
        /// with the other tab's views.
        /// </summary>
        public void InitializeItemViews()
        {
            _currencyShopItemViewControllerPool.Clear ();
            _itemViews = _shopView.GetItemViewList (ShowingGems);
            PresentCurrencyItemViewControllers();
        }

        private void PresentCurrencyItemViewControllers()
        {
            // The coin tab fills the pool synchronously; the gem tab refreshes it only once the
            // store request answers.
            if (ShowingGems == true) {
                PresentGemItemViewControllers ();
            }
            else {
                PresentCoinItemViewControllers ();
            }
        }

        private void PresentCoinItemViewControllers()
        {    
            _currencyShopItemList = MakeCoinPackageList ();
            _currencyShopItemViewControllerPool.Refresh ();
        }

        private void PresentGemItemViewControllers()
        {
            // The item list is only replaced inside the success callback. On failure the view
            // shows an error, and the previous list stays in place.
            StoreProductManager.Instance.RequestStoreProductList (delegate(IStoreProduct[] productList) {
                _currencyShopItemList = MakeFavorPackageList(productList);
                // Genie: Viewed Log
                // This could be seen in both cases when user pressed Buy Gems after a Purchase Failed (including not being able to afford it)
                // or when a user pressed Gems tab within store
                List<string> productIds = new List<string>();
                // Gathers the product id of every listed gem package for a single "Viewed" log
                // event, which is sent before the pool is refreshed.
                for (int i = 0; i < _currencyShopItemList.Count; i++)
                {
                    ICurrencyShopItem item = _currencyShopItemList[i] as ICurrencyShopItem;
                    productIds.Add(item.ProductId);
                }
                IAPTrackUtils.LogCurrencyShopIAP("Viewed", "Success", true, productIds, null);
                _currencyShopItemViewControllerPool.Refresh ();
            }, 
            delegate {
                _shopView.ShowError();
            },
            false);
        }

        /// <summary>
        /// Wraps each coin package from the game context and sorts by ascending price. The cell
        /// index therefore follows price order, which also sets the last (special) cell and the
        /// animation count.
        /// </summary>
        private List<ICurrencyShopItem> MakeCoinPackageList()
        {
            List<ICurrencyShopItem> list = new List<ICurrencyShopItem>();

            foreach (AppCoinPackageMessage appCoinPackageMessage in GameContextModel<CoinPackageDictionaryMessage, AppCoinPackageList>.Instance.CoinPackages) 
            {
                AppCoinPackage appCoinPackage = new AppCoinPackage (appCoinPackageMessage);
                list.Add (appCoinPackage as ICurrencyShopItem);
            }

            list.Sort(delegate(ICurrencyShopItem itemA, ICurrencyShopItem itemB) {
                return itemA.Price.CompareTo(itemB.Price);
            });
            return list;
        }

        /// <summary>
        /// Keeps only store products flagged as favor packages, then sorts them by ascending price
        /// like the coin list.
        /// </summary>
        private List<ICurrencyShopItem> MakeFavorPackageList(IStoreProduct[] storeProductList) 
        {
            List<ICurrencyShopItem> list = new List<ICurrencyShopItem>();

            foreach(var storeProduct in storeProductList)
            {
                StoreProduct product = storeProduct as StoreProduct;
                if (product.IsFavorPackage == false) 
                {
                    continue;
                }

                FavorPackage favorPackageMessage = new FavorPackage (product);
                list.Add (favorPackageMessage as ICurrencyShopItem);        
            }

            list.Sort(delegate(ICurrencyShopItem itemA, ICurrencyShopItem itemB) {
                return itemA.Price.CompareTo(itemB.Price);
            });
            return list;
        }

        #region ICurrencyShopDelegate implementation

        public int GetCashAmount ()
        {
            return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(CurrencyType.Coins);
        }

        public int GetFavorAmount ()
        {
            return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(CurrencyType.Gems);
        }

        /// <summary>
        /// The gem shop opens once the user's level reaches HomeFavorButtonMinLevel; being exactly
        /// at that level is enough.
        /// </summary>
        public bool CanAccessGemShop ()
        {
            return GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.HomeFavorButtonMinLevel;
        }

        public void Dismiss ()
        {
            _shopView.GetComponent<Dialog> ().Hide ();
        }

        public void ShowGemShopLockedMessage ()
        {
            // The message names the gem store and the minimum level from the same constant that
            // CanAccessGemShop checks.
            string message = string.Format(AppSharedStrings.ItemLockedMessageFormat, AppSharedStrings.GemStore, GameContextModel<AppConstantsMessage, AppConstants>.Instance.HomeFavorButtonMinLevel);
            MessageViewController messageViewController = new MessageViewController(AppSharedStrings.FailMessageTitle, message, "MessageDialog");
            MessageViewController.Present (messageViewController, ViewPresentation.Immediate);
        }

        /// <summary>
        /// Guarded by the field rather than the property, so calling it while already on the gem
        /// tab does nothing.
        /// </summary>
        public void ShowGemShop()
        {
            if (this._showingGems == false) {
                this._showingGems = true;

                _shopView.PrepareCurrencyShop ();
                InitializeItemViews();
            }
        }

        public void ShowCoinShop()
        {
            // Only acts when switching away from the gem tab, and logs that switch as a dismissal
            // by tapping the coin shop.
            if (_showingGems == true) {

                if (_shopView != null) {
                    IAPTrackUtils.LogCurrencyShopIAP ("DismissedByTapCoinShop", "Success", false, null, null);
                }

                this._showingGems = false;

                _shopView.PrepareCurrencyShop ();
                InitializeItemViews ();
            }
        }

        /// <summary>
        /// Re-runs the gem product request without clearing the pool or replacing _itemViews; it
        /// has no effect on the coin tab.
        /// </summary>
        public void ReloadGemShop()
        {
            if (this.ShowingGems == true) {
                _shopView.PrepareCurrencyShop ();
                PresentCurrencyItemViewControllers ();
            }
        }

        /// <summary>
        /// The shop dialog is hidden before the bundle pack view is presented.
        /// </summary>
        public void OnBundlePackButtonPressed ()
        {
            Dismiss ();
            BundlePackViewController bundlePackViewController = new BundlePackViewController();
            bundlePackViewController.Present (ViewPresentation.Immediate);
        }

        /// <summary>
        /// Coin packages are priced in gems, so their cost is checked against the gem balance. If
        /// the user cannot afford one, the gem upsell is shown and the purchase is not started.
        /// </summary>
        public void OnPurchasePressed (ICurrencyShopItem item, int index)
        {
            _lastPurchaseAttemptedIndex = index;

            if (item.RewardType == CurrencyType.Coins)
            {
                bool canAfford = LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(item.Price, CurrencyType.Gems);
                if (!canAfford)
                {
                    AppUpsellManager.Instance.DisplayGemUpsell(item.Price, item.ItemId);
                    return;
                }
            }

            // ===========  ON PENDING PRESENTATION  =========== //
            HandlePurchasePending();
            // ================================================ //

            // Genie: Purchase Has Been Approved from UI end
            if (item.RewardType == CurrencyType.Gems)
            {
                ICurrencyShopItem currencyShopItem = item as ICurrencyShopItem;
                IAPTrackUtils.LogCurrencyShopIAP("BuyClicked", "Success", false, null, currencyShopItem);
            }

            // Each of the three callbacks below ends by calling HandlePurchaseComplete, which
            // closes the processing dialog opened just above.
            item.Purchase(PurchaseSuccessCallback,PurchaseErrorCallback, CancelPurchaseCallback);
        }

        /// <summary>
        /// Touches are blocked first; they are released only when the reward animation finishes, or
        /// straight away in OnPurchaseConfirmationComplete if no animation can run.
        /// </summary>
        private void PurchaseSuccessCallback(string successMsg)
        {
            // ===========  ON COMPLETE PRESENTATION  =========== //
            
            SetInteractionEnabled(false);

            ICurrencyShopItem currencyShopItem = this._currencyShopItemList[_lastPurchaseAttemptedIndex];
            string imagePath = AppCurrencyShopUtil.GetCurrencyImagePath(currencyShopItem, _lastPurchaseAttemptedIndex);
            
            // OnPurchaseConfirmationComplete runs once the confirmation dialog completes, which
            // starts the animation and refreshes the items.
            CurrencyShopConfirmationViewController confirmationViewController = new CurrencyShopConfirmationViewController(imagePath, currencyShopItem.RewardAmount, this.ShowingGems, OnPurchaseConfirmationComplete);
            CurrencyShopConfirmationViewController.Present(confirmationViewController, ViewPresentation.Immediate);
            
            // Genie: Receive Response from IAP Process (Not Purchase Order) from UI Side
            if (currencyShopItem.RewardType == CurrencyType.Gems)
            {
                ICurrencyShopItem currencyShopItem2 = currencyShopItem as ICurrencyShopItem;
                IAPTrackUtils.LogCurrencyShopIAP("ResponseReceived", "Success", false, null, currencyShopItem2);
            }
            else if (currencyShopItem.RewardType == CurrencyType.Coins)
            {
                // For coin packages, the gem price is logged as the amount spent and the reward as
                // the coins gained.
                int priceFavor = currencyShopItem.Price;
                int rewardCoins = currencyShopItem.RewardAmount;
                CoinFlowTrackUtils.LogCoinflow(true, "GemPurchase", new List<int> { currencyShopItem.ItemId }, null, string.Empty, priceFavor, rewardCoins);
            }

            HandlePurchaseComplete();
            // ===================================================== //
        }

        /// <summary>
        /// Shows the store's error text as a message, then closes the processing dialog; touches
        /// were never blocked on this path.
        /// </summary>
        private void PurchaseErrorCallback(string errorMsg)
        {
            ICurrencyShopItem currencyShopItem = this._currencyShopItemList[_lastPurchaseAttemptedIndex];

            if (currencyShopItem.RewardType == CurrencyType.Gems)
            {
                ICurrencyShopItem currencyShopItem2 = currencyShopItem as ICurrencyShopItem;
                IAPTrackUtils.LogCurrencyShopIAP("ResponseReceived", "Failed", false, null, currencyShopItem2);
            }

            // ===========  ON FAILED PRESENTATION  =========== //
            MessageViewController messageViewController = new MessageViewController(AppSharedStrings.FailMessageTitle, errorMsg, "MessageDialog");
            MessageViewController.Present(messageViewController, ViewPresentation.Immediate);

            HandlePurchaseComplete();
            // ===================================================== //
        }

        /// <summary>
        /// Cancellation only logs for gem items and closes the processing dialog; no message is
        /// shown.
        /// </summary>
        private void CancelPurchaseCallback()
        {
            ICurrencyShopItem currencyShopItem = this._currencyShopItemList[_lastPurchaseAttemptedIndex];

            if (currencyShopItem.RewardType == CurrencyType.Gems)
            {
                ICurrencyShopItem currencyShopItem2 = currencyShopItem as ICurrencyShopItem;
                IAPTrackUtils.LogCurrencyShopIAP("ResponseReceived", "Canceled", false, null, currencyShopItem2);
            }

            // ===========  ON CANCELED PRESENTATION  =========== //
            HandlePurchaseComplete();
            // ======================================================= //
        }

        private void OnPurchaseConfirmationComplete()
        {
            // Finds the purchased cell by the registry prefix plus its index. The target is the
            // HUD gem or cash image, chosen by the current tab.
            RectTransform purchasedItemRectTransform = Registry<RectTransform>.Instance.NamedObject(kCurrencyShopItemRectTransformRegistryPrefix + _lastPurchaseAttemptedIndex) as RectTransform;
            RectTransform targetRectTransform;
            string imageUrl = string.Empty;

            if (this.ShowingGems == true)
            {
                targetRectTransform = Registry<RectTransform>.Instance.NamedObject("HUD_GEM_IMAGE") as RectTransform;
                imageUrl = "icon_gem.png";
            }
            else
            {
                targetRectTransform = Registry<RectTransform>.Instance.NamedObject("HUD_CASH_IMAGE") as RectTransform;
                imageUrl = "icon_coin.png";
            }

            // If either transform is missing, the animation is skipped and touches are re-enabled
            // straight away.
            if ((purchasedItemRectTransform != null) && (targetRectTransform != null))
            {   
                // The number of flying icons grows with the cell position: with a multiplier of 3,
                // the cell at index 2 sends (2 + 1) × 3 = 9 icons.
                IFlyingObjectConfig flyingObjectConfig = new FlyingObjectConfig
                {
                    prefabName = "CurrencyShopFlyingReward",
                    imageUrl = imageUrl,
                    startWorldPosition = purchasedItemRectTransform.position,
                    targetWorldPosition = targetRectTransform.position,
                    duration = _shopView.purchaseAnimationDuration,
                    delay = 0.15f,
                    count = (_lastPurchaseAttemptedIndex + 1) * _shopView.purchaseAnimationMultiplier,
                    completionCallback = OnAnimationComplete
                };
				
                FlyingObjectViewController.Present(new FlyingObjectViewController(flyingObjectConfig));
            }
            else
            {
                SetInteractionEnabled(true);
            }

            // Runs without waiting for the animation. It clears and rebuilds the pool, and on the
            // gem tab this re-requests products and logs "Viewed" again.
            this.RefreshItemViews(); 

            if (CurrencyShopViewController.OnPurchaseConfirmed != null)
            {
                CurrencyShopViewController.OnPurchaseConfirmed();
            }
        }

        private void OnAnimationComplete()
        {
            SetInteractionEnabled(true);
        }

        /// <summary>
        /// Presented before the native store purchase starts, so the user sees a processing message
        /// while it runs.
        /// </summary>
        public void HandlePurchasePending()
        {
            // Purchase Alert needs to present before the Native stuff happens
            // so we can show the User a message while it's doing its thing
            ProcessingViewController processingViewController = new ProcessingViewController("ProcessingViewDialog");
            ProcessingViewController.Present(processingViewController, ViewPresentation.Immediate);
        }

        private void RefreshItemViews()
        {
            _currencyShopItemViewControllerPool.Clear();
            this.PresentCurrencyItemViewControllers();
        }

        public void HandlePurchaseComplete()
        {
            ProcessingViewController.Dismiss();
        }

        /// <summary>
        /// Touch blocking uses a single AboveUI overlay; both branches check its current state, so
        /// repeated calls neither stack overlays nor dismiss twice.
        /// </summary>
        private void SetInteractionEnabled(bool enabled)
        {
            if (enabled) {
                if (_touchEatingViewController != null) {
                    _touchEatingViewController.Dismiss ();
                    _touchEatingViewController = null;
                }
            } else {
                if (_touchEatingViewController == null) {
                _touchEatingViewController = new TouchEatingViewController (TouchEatingViewController.Type.AboveUI);
                TouchEatingViewController.Present (_touchEatingViewController);
            }
            }
        }
        #endregion
    }

}

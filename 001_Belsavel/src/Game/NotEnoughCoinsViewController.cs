/*
 * Presents a dialog offering coin packages when the player lacks coins. Present queues ShowView
 * with the presentation manager, and ShowView builds the dialog and configures its
 * NotEnoughCurrencyView with this object. When the view begins showing it calls
 * InitializeItemViews, which requests coin packages. The callback sorts the packages by price and
 * refreshes the pool, which builds up to two cells. A successful purchase runs the optional
 * success action and hides the dialog.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.CurrencyShop;
using Belsavel.Currency;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;

namespace Belsavel.Game {
    
    public class NotEnoughCoinsViewController : ICurrencyShopItemDataSource, ICurrencyShopDelegate, INotEnoughCurrencyDataSource, INotEnoughCurrencyDelegate, IViewControllerPoolDelegate<CurrencyShopItemViewController>,
                                                IViewEventSubscriber, IViewDismissSubscriber {
		private const string kTrackingViewDetail = "Coins";
        private Dialog _dialog;
        private RectTransform _shopItemViewsContainer;
        private ViewControllerPool<CurrencyShopItemViewController> _currencyShopItemViewControllerPool;
		private int _currencyCount;
        /// <summary>
        /// Optional action run after a successful coin purchase. It is cleared when a failed
        /// purchase turns into a gem upsell, so it cannot fire later.
        /// </summary>
        private Action _upsellSucessAction;
        private List<ICurrencyShopItem> _coinPurchaseables;

        #region public functions
        public NotEnoughCoinsViewController(int currencyCount, Action upsellSucessAction = null) {
            _currencyCount = currencyCount;
            _upsellSucessAction = upsellSucessAction;
			_currencyShopItemViewControllerPool = new ViewControllerPool<CurrencyShopItemViewController>(this);
        }

        public static void Present(NotEnoughCoinsViewController controller, ViewPresentation type) {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        public void ShowView() {
            MainCanvasSnapshotter.PauseAndDisplay();
			ViewManagerRegistry.MainViewManager.Create<Dialog>("NotEnoughCurrencyDialog", delegate(Dialog dialog) {
				_dialog = dialog;
                Singleton<HUDStack>.Instance.Push(HUDStack.State.Currency);

                NotEnoughCurrencyView notEnoughCurrencyView = _dialog.GetComponent<NotEnoughCurrencyView>();
                notEnoughCurrencyView.Configure(this);
	
	            _dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				_dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				_dialog.SubscribeToViewEvents(this);
				_dialog.Show();
			});
        }

        /// <summary>
        /// Reverses the HUD push, the presentation entry and the event subscription made in
        /// ShowView, and clears the pooled cells so a later ShowView starts empty.
        /// </summary>
        public void OnViewDismiss(GameObject view) {
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Currency);
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);

			_currencyShopItemViewControllerPool.Clear();
			_dialog.UnsubscribeToViewEvents(this);
        }
        #endregion

        #region ICurrencyShopItemDataSource
        public int BonusAmount(int itemIndex) {
            return 0;
        }
        #endregion

		#region ViewControllerPoolDelegate
		public CurrencyShopItemViewController MakePoolableViewController(int index) {
			// The index is a position in the price-sorted package list, and every cell is created
			// under the container passed to InitializeItemViews.
			CurrencyShopItemViewController viewController = new CurrencyShopItemViewController(_shopItemViewsContainer.gameObject, this, this, _coinPurchaseables[index], "CurrencyShopCoinCell", false, index);
            return viewController;
		}
		
		public void ConfigurePoolableViewController(CurrencyShopItemViewController viewController, int index) {
		}

		public int PoolCount {
			// Shows at most the two cheapest packages. For example, with five packages sorted by
			// price, only cells 0 and 1 are built.
			get { return Math.Min(2, _coinPurchaseables.Count); }
		}
		
		#endregion

		#region INotEnoughCoinsDataSource 
		public string HeaderText { 
			get { return AppSharedStrings.UpsellCoinsTitle; }
		}
		
		public string RequiredActionText {
			// The n0 format adds group separators, so 12500 becomes 12,500 under an English
			// culture.
			get { return string.Format(AppSharedStrings.UpsellCoinsBody, _currencyCount.ToString("n0")); }
		}
		
		public bool ShouldShowMultiOptionDescriptor {
			get { return false; }
		}
		
		public INotEnoughCurrencyDelegate NotEnoughCurrencyDelegate { 
			get { return this; }
		}
		#endregion

		#region private
		/// <summary>
		/// Keeps the factory's list itself and sorts it in place by ascending price before
		/// refreshing the pool, so the cells are built in price order.
		/// </summary>
		private void GetCoinPackages(List<ICurrencyShopItem> items) {
			_coinPurchaseables = items;
			_coinPurchaseables.Sort(delegate(ICurrencyShopItem itemA, ICurrencyShopItem itemB) {
				return itemA.Price.CompareTo(itemB.Price);
			});
			_currencyShopItemViewControllerPool.Refresh();
		}
		#endregion
		
		#region INotEnoughCurrencyDelegate
		public void InitializeItemViews(RectTransform partsContainer) {
			_shopItemViewsContainer = partsContainer;
            // GetCoinPackages is handed to the factory as the callback for the package list,
            // together with the required coin count.
            CurrencyPackageFactory.Instance.GetCoinPackages(_currencyCount, GetCoinPackages);
		}
		
		public void OnClosePressed() {
			_dialog.Hide();
		}
		
		public void OnPurchasePressed(ICurrencyShopItem item, int index) {
            // On failure, the gem upsell for the item's price replaces the success action only
            // when the player cannot afford that price in cash. Otherwise nothing more happens and
            // the dialog stays open.
            Action<string> PurchaseErrorCallback = delegate(string errorMessage) {
                if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(item.Price, CurrencyType.Cash)) {
                    _upsellSucessAction = null;
                    AppUpsellManager.Instance.DisplayGemUpsell(item.Price, item.ItemId);
                }
            };
            item.Purchase(PurchaseSuccessCallback, PurchaseErrorCallback, CancelPurchaseCallback);
		}		
		#endregion

		#region private
		private void PurchaseSuccessCallback(string successMessage) {
            if (_upsellSucessAction != null) {
                _upsellSucessAction();
            }

            _dialog.Hide();
		}
		
		private void CancelPurchaseCallback() { 
			_dialog.Hide();
		}
		#endregion
    }
}

/*
 * Runs the floating move-and-buy bar for an item being placed on the board. It shows a reused
 * ItemMoveView that follows the item, and the buy button is enabled only while the placement is
 * valid. A buy tap becomes a placement paid from board storage, a permit or currency. ShowView
 * wires up the view, a FollowTransformUIObject and the rotation handler, and OnViewDismiss undoes
 * all three. Every successful AddItem path ends in OnPurchaseSuccess, which sets _isBought so that
 * Dismiss keeps the item instead of removing it.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Currency;
using Belsavel.GameModes;
using Belsavel.Audio;
using Belsavel.Rewards.FlyingObject;

namespace Belsavel.Game {
	public class ItemMoveViewController : ICellEditContextualViewController, IViewEventSubscriber, IViewDismissSubscriber {
		private const string kFloatingTextImagePrefab = "FloatingTextPurchased";
		
		private const string kBuildingRotatedAudioAction = "buildingRotated";
		
		private ItemInfoTooltipViewController _tooltipViewController;
		
		private ReusableView _reusableView;
		private ItemMoveView _itemMoveView;
		
		/// <summary>
		/// Set by OnPurchaseSuccess and reset to false each time the view is shown; while it is
		/// false, Dismiss removes the placed item from the board.
		/// </summary>
		private bool _isBought;
		private IEditableItem _item;
		
		public ItemMoveViewController(IEditableItem inItem) {
			_item = inItem;
		}
		
		#region ICellEditContextualViewController
		public void Present() {
			ShowView();
		}
		
		private void ShowView() {
			// The view arrives through a callback, and every field that depends on it is assigned
			// inside that callback, so IsShowing stays false until the callback has run.
			ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("ItemMoveView", (reusableView) => {
				_reusableView = reusableView;
				_isBought = false;
				
				_itemMoveView = _reusableView.GetComponent<ItemMoveView>();
				
				_itemMoveView.Configure(this);
				_itemMoveView.SetBuyEnabled(IsBuyEnabled());
				_itemMoveView.VerifyEnabled();
				
				// set initial position of item editbar to item
				this.SetToFollow(_item.ObjectTransform);
				
				_reusableView.SubscribeToViewEvents(this);
				// Subscribed here and removed in OnViewDismiss, so each show and dismiss pair
				// leaves no handler attached.
				CellEventManager.OnCellRotated += HandleOnCellRotated;
				_reusableView.Show();
			});
		}
		
		private void HandleOnCellRotated(IEditableGridItem cell, Quaternion rotation) {
			// Rotation can change whether the placement is valid, so the buy button is
			// re-evaluated, but only for this controller's item, compared by reference.
			if(_item == cell) {
				AudioController.Instance.PlaySFXForAction(kBuildingRotatedAudioAction, 1.0f);
				_itemMoveView.SetBuyEnabled(IsBuyEnabled());
			}
		}
		
		public void SetActive(bool active) {
			// Calls made before the view callback runs, or after dismissal, do nothing because
			// _reusableView is null then.
			if (IsShowing()) {
				_itemMoveView.SetActive(active);
				_itemMoveView.SetBuyEnabled(IsBuyEnabled());
			}
		}
		
		public void Dismiss() {
			if (IsShowing()) {
				_reusableView.Hide();
				
				// An item that was never bought is taken back off the board, so closing the bar
				// leaves no unpaid placement.
				if (!_isBought) {
					_item.RemoveItem();
				}
			}
		}
		
		public bool IsShowing() {
			return _reusableView != null;
		}
		
		public void Configure(MonoBehaviour data) {
			_item = (IEditableItem)data;
		}
		#endregion
		
		public void OnViewDismiss(GameObject view) {
			// Drops any pending ShowView request and nulls _reusableView, which makes IsShowing
			// false for any later Dismiss or SetActive call.
			ViewPresentationManager.Instance.Remove(ShowView);
			
			_reusableView.UnsubscribeToViewEvents(this);
			_reusableView = null;
			
			CellEventManager.OnCellRotated -= HandleOnCellRotated;
			// Removes the follower that SetToFollow added, from the dismissed view object passed
			// in, so a reused view stops tracking this item.
			if (view != null) {
				view.gameObject.RemoveComponent<FollowTransformUIObject>();
			}
		}
		
		#region Behaviour enabled
		public bool IsRotateEnabled() {
			return _item.CanRotateEditableItem();
		}
		
		public bool IsBuyEnabled() {
			return _item.IsItemPlacementValid();
		}
		
		#endregion
		
		#region Positioning
		public void SetToFollow(Transform targetTransform) {
			// A new component is added on each call; OnViewDismiss removes it.
			FollowTransformUIObject followObject = _itemMoveView.gameObject.AddComponent<FollowTransformUIObject>();
			followObject.TargetTransform = targetTransform;
		}
		#endregion
		
		#region Buttons
		public void BuyTapped() {
			// An invalid placement ends the current game mode without placing or charging
			// anything.
			if (!_item.IsItemPlacementValid()) {
				GameModeManager.Instance.DisableCurrentGameMode();
			} else {
				// Items already held in board storage are placed without showing a cost message;
				// other items are priced from their definition.
				if (BoardStorageManager.Instance.HasItem(_item.ItemId)) {
					if (_item.AddItem()) {
						OnPurchaseSuccess();
					}
				} else {
					IAppItem appItem = ItemFactory.LoadById<IAppItem>(_item.ItemId);
					// A business item takes the permit confirmation path only when CanBuyItem
					// fails with false and passes with true; if the first check passes, the item
					// goes straight to the priced purchase below.
					if(appItem.IsBusiness &&
					   PermitManager.Instance.CanBuyItem(_item.ItemId, false) == false &&
					   PermitManager.Instance.CanBuyItem(_item.ItemId, true)) {
						ShowAllPurposePermitConfirmMessage(appItem);
						
					} else {
						// The cost is computed before AddItem so either message can show it, and
						// the result of AddItem decides which message appears.
						ItemCurrencyInfo itemCurrencyInfo = GetCostForItem(appItem);
						if (_item.AddItem()) {
							ShowItemPurchaseSuccessMessage(itemCurrencyInfo);
							OnPurchaseSuccess();
						} else {
							ShowItemPurchaseFailMessage(appItem, itemCurrencyInfo);
						}
					}
				}
			}
		}
		
		public void RotateTapped() {
			_item.RotateEditableItem();
		}
		
		public void CancelTapped() {
			GameModeManager.Instance.DisableCurrentGameMode();
		}
		#endregion
		
		public void ToggleTooltip(RectTransform sourceButtonTransform) {
			// A tooltip that was dismissed elsewhere counts as closed, so the next tap creates a
			// fresh one instead of toggling it off.
			if (_tooltipViewController == null || !_tooltipViewController.IsShowing()) {
				// create new tooltip
				_tooltipViewController = new ItemInfoTooltipViewController(sourceButtonTransform, sourceButtonTransform, _item.ItemId, Direction.North);
				ItemInfoTooltipViewController.Present(_tooltipViewController);
			} else {
				// hide current tooltip
				_tooltipViewController.Dismiss();
				_tooltipViewController = null;
			}
		}
		
		private void ShowAllPurposePermitConfirmMessage(IAppItem appItem) {
			int permitSubCategory = appItem.SubCategory;
			
			IAppItem permitItem = PermitManager.Instance.GetPermitItemForSubCategory(permitSubCategory);
			
			// Requests a spend of one permit of the item's sub-category; the item is placed only
			// when the confirmation calls AllPurposePermitConfirmed.
			Permit permit = new Permit(permitItem.ItemId, 1);
			PermitSpendConfirmViewController controller = new PermitSpendConfirmViewController(permit, appItem, AllPurposePermitConfirmed);
			PermitSpendConfirmViewController.Present(controller, ViewPresentation.Immediate);
		}
		
		private void AllPurposePermitConfirmed() {
			if (_item.AddItem()) {
				// The floating text shows an amount of 1 beside the thumbnail of the sub-category
				// 1 permit.
				string amountStr = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString( 1 );
				
				IAppItem permitItem = PermitManager.Instance.GetPermitItemForSubCategory(1); // 1 is for all purpose permit
				string permitImagePath = permitItem.CellBoardItem.Thumbnail;
				
				UISpaceFloatingTextViewController controller = new UISpaceFloatingTextViewController(kFloatingTextImagePrefab, _itemMoveView.transform.position, amountStr, permitImagePath, true);
				UISpaceFloatingTextViewController.Present(controller);
				
				OnPurchaseSuccess();
			}
		}
		
		private void OnPurchaseSuccess() {
			_isBought = true;
			GameModeManager.Instance.DisableCurrentGameMode();
			AnimatePopulationIfNeeded();
		}
		
		private void AnimatePopulationIfNeeded() {
			// Only AppCell items that are road-connected and not in build state are animated; any
			// other item returns with no effect.
			AppCell cell = _item as AppCell;
			if(cell != null && cell.IsRoadConnected && !cell.IsInBuildState) {
				RectTransform targetRect = null;
				string imageUrl = null;
				int count = 1;
				float delay = 0.1f;
				
				// Population takes precedence over mastery. Population becomes 1 to 5 flying icons
				// by integer division: 12 gives 12/5 = 2, 3 gives 0 and is clamped to 1, and 40
				// gives 8 and is clamped to 5.
				if(AppCellMessageExtensions.GetPopulation(cell.AppCellInfo) > 0) {
					targetRect = Registry<RectTransform>.Instance.NamedObject("HUD_POPULATION_IMAGE");
					imageUrl = "icon_population.png";
					
					count = Mathf.Clamp(AppCellMessageExtensions.GetPopulation(cell.AppCellInfo) / 5, 1, 5);
				}
				else if(AppCellMessageExtensions.GetMasteryLevel(cell.AppCellInfo) > 0) {
					targetRect = Registry<RectTransform>.Instance.NamedObject("HUD_MASTERY_STAR_IMAGE");
					imageUrl = "icon_mastery.png";
					
					// Mastery uses its level directly as the icon count, with no clamp.
					count = AppCellMessageExtensions.GetMasteryLevel(cell.AppCellInfo);
				}
				
				// With a single icon the delay is 0; with more icons it stays at 0.1.
				if(count == 1) {
					delay = 0;
				}
				
				// When neither population nor mastery is positive, targetRect stays null and no
				// animation is shown.
				if(targetRect != null && !string.IsNullOrEmpty(imageUrl)) {
					Canvas fromCanvas = targetRect.GetComponentInParent<Canvas>();
					Vector3 worldPoint;
					// Projects the cell's world position to the screen with Camera.main, then back
					// onto the HUD canvas plane, so the icons start over the building in the
					// canvas's space.
					RectTransformUtility.ScreenPointToWorldPointInRectangle(fromCanvas.transform as RectTransform, Camera.main.WorldToScreenPoint(cell.transform.position), fromCanvas.worldCamera, out worldPoint);
					
					IFlyingObjectConfig config = new FlyingObjectConfig {
						prefabName = "HUDFlyingObject",
						startWorldPosition = worldPoint,
						targetWorldPosition = targetRect.position,
						startSize = targetRect.sizeDelta,
						targetSize = targetRect.sizeDelta,
						imageUrl = imageUrl,
						count = count,
						delay = delay
					};
					
					FlyingObjectViewController.Present(new FlyingObjectViewController(config));
				}
			}
		}
		
		private void ShowItemPurchaseSuccessMessage(ItemCurrencyInfo itemCurrencyInfo) {
			string purchaseImageUrl = itemCurrencyInfo.imagePath;
			int purchaseAmount = itemCurrencyInfo.amount;
			string amountStr = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString( (int)purchaseAmount );
			
			UISpaceFloatingTextViewController controller = new UISpaceFloatingTextViewController(kFloatingTextImagePrefab, _itemMoveView.transform.position, amountStr, purchaseImageUrl, true);
			UISpaceFloatingTextViewController.Present(controller);
		}
		
		private void ShowItemPurchaseFailMessage(IAppItem appItem, ItemCurrencyInfo itemCurrencyInfo) {
			// Picks the follow-up screen by cost kind: the permit screen for business items,
			// otherwise the first new-currency entry, otherwise the legacy gold or coin amount.
			// When the user can afford the cost, no screen is shown.
			if (appItem.IsBusiness) {
				int permitSubCategory = appItem.SubCategory;
				int ownedPermitCount = PermitManager.Instance.GetPermitOwnedCountForSubCategory(permitSubCategory);
				
				IAppItem permitItem = PermitManager.Instance.GetPermitItemForSubCategory(permitSubCategory);
				
				Permit permit = new Permit(permitItem.ItemId, ownedPermitCount);
				PermitNeededViewController permitNeededController = new PermitNeededViewController(permit, appItem);
				PermitNeededViewController.Present(permitNeededController, ViewPresentation.Immediate);
			} else {
				// New Currency
				ICurrencyCost costAmounts = itemCurrencyInfo.currencyCost;
				ICurrencyAmount[] currencyAmounts = costAmounts.CurrencyAmounts;
				if(currencyAmounts.Length > 0) {
					// Has new currency, check if user can afford
					ICurrencyAmount currencyAmountForItem = currencyAmounts[0];
					// Only the first amount's currency id is passed, together with the whole cost.
					if (!CurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(costAmounts, currencyAmountForItem.CurrencyId)) {
						CurrencyNeededViewController controller = new CurrencyNeededViewController(costAmounts, appItem);
						CurrencyNeededViewController.Present(controller, ViewPresentation.Immediate);
					}
				} else {
					// Old currency type
					int cost = itemCurrencyInfo.amount;
					CurrencyType legacyCurrencyType = itemCurrencyInfo.currencyType;
					
					if (legacyCurrencyType == CurrencyType.Gold) {
						if (LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, CurrencyType.Gold) == false) {
							GameActionHighlightCategoryInMarket action = new GameActionHighlightCategoryInMarket(appItem);
							// A gold shortfall opens the gem upsell sized by FavorCost, with a
							// callback that highlights the item's category in the market.
							AppUpsellManager.Instance.DisplayGemUpsell(appItem.CellBoardItem.FavorCost, _item.ItemId, action.Execute);
						}
					} else if (legacyCurrencyType == CurrencyType.Coin) {
						if (LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, CurrencyType.Coin) == false) {
							// A coin shortfall opens the coin upsell with CompletePurchase as its
							// callback.
							AppUpsellManager.Instance.DisplayCoinUpsell(cost, CompletePurchase);
						}
					}
				}
			}
		}
		
		private ItemCurrencyInfo GetCostForItem(IAppItem appItem) {
			// Business items cost one permit and show the permit thumbnail. Other items use the
			// first new-currency amount, truncated to int, or fall back to the legacy cost. A
			// legacy type other than Gold or Coin leaves currencyType and imagePath unset, and so
			// does an unknown currency id for imagePath.
			ItemCurrencyInfo result = new ItemCurrencyInfo();
			if (appItem.IsBusiness) {
				result.amount = 1;
				
				IAppItem permitItem = PermitManager.Instance.GetPermitItemForSubCategory(appItem.SubCategory);
				result.imagePath = permitItem.CellBoardItem.Thumbnail;
			} else {
				// New Currency
				result.currencyCost = appItem.CellBoardItem.CurrencyCost;
				ICurrencyAmount[] currencyAmounts = result.currencyCost.CurrencyAmounts;
				if(currencyAmounts.Length > 0) {
					ICurrencyAmount currencyAmountForItem = currencyAmounts[0];
					result.amount = (int)currencyAmountForItem.Amount;
					
					ICurrency currency = CurrencyManagerFactory.GetCurrencyManager().GetCurrency(currencyAmountForItem.CurrencyId);
					if(currency != null) {
						result.imagePath = currency.Thumbnail;
					}
				} else {
					// Old currency
					result.amount = appItem.CellBoardItem.LegacyCurrencyCost;
					
					if (appItem.CellBoardItem.LegacyCurrencyType == CurrencyType.Gold) {
						result.currencyType = CurrencyType.Gold;
						result.imagePath = GameContextModel<ISharedConstants, SharedConstants>.Instance.InteractiveRewardIconFavor;
					} else if (appItem.CellBoardItem.LegacyCurrencyType == CurrencyType.Coin) {
						result.currencyType = CurrencyType.Coin;
						result.imagePath = GameContextModel<ISharedConstants, SharedConstants>.Instance.InteractiveRewardIconCash;
					}
				}
			}
			return result;
		}
		
		public void CompletePurchase() {
			// Reloads the item and recomputes its cost instead of reusing earlier values, so this
			// method works on its own when invoked as a callback.
			IAppItem appItem = ItemFactory.LoadById<IAppItem>(_item.ItemId);
			ItemCurrencyInfo itemCurrencyInfo = GetCostForItem(appItem);
			if (_item.AddItem()) {
				ShowItemPurchaseSuccessMessage(itemCurrencyInfo);
				OnPurchaseSuccess();
			}
		}
	}
}

/*
 * Runs the edit bar for an item placed from a container building, letting the user rotate it,
 * confirm the placement, store it or sell it. ShowView wires up the reused ItemEditView, a
 * FollowTransformUIObject and the rotation handler, and OnViewDismiss undoes them.
 * _needToRemoveItem becomes true once the view is shown and is cleared only by a successful
 * placement or sale; otherwise Dismiss takes the item back off the board. The store and sell
 * paths, and a confirm on a valid placement, each call RemoveItemFromSlots on the main container
 * with the item id before ending the game mode.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.CellBoard;
using Belsavel.GameModes;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Core;
using Belsavel.Audio;

namespace Belsavel.Game {
	public class ItemUnstoreViewController : ICellEditContextualViewController, IItemEditViewController, IViewEventSubscriber, IViewDismissSubscriber {
		private const string kFloatingTextPrefab = "FloatingText";
		
		private const string kStoreCellAudioAction = "storeCell";
		
		private const string kBuildingRotatedAudioAction = "buildingRotated";
		
		private ItemInfoTooltipViewController _tooltipViewController;
		
		private ReusableView _reusableView;
		private ItemEditView _itemEditView;
		private IEditableItem _item;
		
		/// <summary>
		/// True from the moment the view is shown until a placement or sale succeeds; while it is
		/// set, Dismiss removes the board item, even if the view is no longer showing.
		/// </summary>
		private bool _needToRemoveItem = false;
		
		public ItemUnstoreViewController(IEditableItem inItem) {
			_item = inItem;
		}
		
		#region ICellEditContextualViewController
		public void Present() {
			ShowView();
		}
		
		private void ShowView() {
			ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("ItemEditView", (reusableView) => {
				_reusableView = reusableView;
				
				_itemEditView = _reusableView.GetComponent<ItemEditView>();
				
				_itemEditView.Configure(this);
				_itemEditView.VerifyEnabled();
				_itemEditView.SetConfirmEnabled(ConfirmEnabled());
				
				// set initial position of item editbar to item
				this.SetToFollow(_item.ObjectTransform);
				
				CellEventManager.OnCellRotated += HandleOnCellRotated;
				_reusableView.SubscribeToViewEvents(this);
				_reusableView.Show();
				
				// Set last, inside the callback, so a Dismiss that comes before the view exists
				// leaves the item in place.
				_needToRemoveItem = true;
			});
		}
		
		private void HandleOnCellRotated(IEditableGridItem cell, Quaternion rotation) {
			if(cell == _item) {
				AudioController.Instance.PlaySFXForAction(kBuildingRotatedAudioAction, 1.0f);
				_itemEditView.SetConfirmEnabled(ConfirmEnabled());
			}
		}
		
		public void SetActive(bool active) {
			if (IsShowing()) {
				_itemEditView.SetActive(active);
				
				// The confirm button is refreshed only when activating; deactivating leaves it as
				// it was.
				if(active) {
					_itemEditView.SetConfirmEnabled(ConfirmEnabled());
				}
			}
		}
		
		public void Dismiss() {
			if (IsShowing()) {
				_reusableView.Hide();
			}
			
			if (_needToRemoveItem) {
				_item.RemoveItem();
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
			ViewPresentationManager.Instance.Remove(ShowView);
			
			_reusableView.UnsubscribeToViewEvents(this);
			_reusableView = null;
			
			CellEventManager.OnCellRotated -= HandleOnCellRotated;
			if (_itemEditView != null) {
				_itemEditView.gameObject.RemoveComponent<FollowTransformUIObject>();
			}
		}
		
		#region Behaviour enabled
		public bool IsStoreEnabled() {
			return _item.CanStoreEditableItem();
		}
		
		public bool IsRotateEnabled() {
			return _item.CanRotateEditableItem();
		}
		
		public bool IsSellEnabled() {
			return _item.CanSellEditableItem();
		}
		#endregion
		
		#region Positioning
		public void SetToFollow(Transform targetTransform) {
			FollowTransformUIObject followObject = _itemEditView.gameObject.AddComponent<FollowTransformUIObject>();
			followObject.TargetTransform = targetTransform;
		}
		#endregion
		
		#region Buttons
		public void RotateTapped() {
			_item.RotateEditableItem();
		}
		
		public void StoreTapped() {
			IAppItem appItem = ItemFactory.LoadById<IAppItem>(_item.ItemId);
			if(_item.CanStoreEditableItem()) {
				if(appItem.ShouldShowConfirmOnStore) {
					ConfirmStoreViewController controller = new ConfirmStoreViewController(_item.ItemId);
					// These confirm events are static, so both handlers are added here and removed
					// together by whichever one fires, which keeps them from piling up over
					// repeated presentations.
					ConfirmStoreViewController.OnConfirmStore += ConfirmStoreCell;
					ConfirmStoreViewController.OnCancelStore += CancelStoreCell;
					ConfirmStoreViewController.Present(controller, ViewPresentation.Immediate);
				}
				else {
					StoreItem();
				}
			}
		}
		#endregion
		
		public void ToggleTooltip(RectTransform sourceButtonTransform) {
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
		
		public void ConfirmStoreCell() {
			ConfirmStoreViewController.OnConfirmStore -= ConfirmStoreCell;
			ConfirmStoreViewController.OnCancelStore -= CancelStoreCell;
			StoreItem();
		}
		
		public void CancelStoreCell() {
			ConfirmStoreViewController.OnConfirmStore -= ConfirmStoreCell;
			ConfirmStoreViewController.OnCancelStore -= CancelStoreCell;
		}
		
		public void StoreItem() {
			IContainerCellBehaviour containerCellBehaviour = ContainerEditMode.MainContainer;
			if (containerCellBehaviour != null) {
				// The sound and message play only when the item was found in the slots. The mode
				// ends in every case, and _needToRemoveItem stays set, so Dismiss still removes
				// the board item.
				bool foundItem = containerCellBehaviour.ContainerModel.RemoveItemFromSlots(_item.ItemId);
				if (foundItem) {
					AudioController.Instance.PlaySFXForAction(kStoreCellAudioAction, 1.0f);
					ShowItemStoredMessage();
				}
			}
			GameModeManager.Instance.DisableCurrentGameMode();
		}
		
		public void SellTapped() {
			// A sell tap that is no longer allowed refreshes the button states instead of opening
			// the confirmation.
			if (!_item.CanSellEditableItem()) {
				_itemEditView.VerifyEnabled();
				return;
			}
			
			ConfirmSellViewController controller = new ConfirmSellViewController();
			controller.SetSellItem(_item.ItemId);
			ConfirmSellViewController.OnConfirmSell += ConfirmSell;
			ConfirmSellViewController.Present(controller, ViewPresentation.Immediate);
		}
		
		public void ConfirmSell() {
			IContainerCellBehaviour containerCellBehaviour = ContainerEditMode.MainContainer;
			bool foundItem = containerCellBehaviour.ContainerModel.RemoveItemFromSlots(_item.ItemId);
			if (foundItem) {
				// Clearing the flag means Dismiss will not call RemoveItem; the sale itself goes
				// through SellItemFromStorage.
				_needToRemoveItem = false;
				ConfirmSellViewController.OnConfirmSell -= ConfirmSell;
				GameModeManager.Instance.DisableCurrentGameMode();
				_item.SellItemFromStorage();
			}
		}
		
		private void ShowItemStoredMessage() {
			UISpaceFloatingTextViewController controller = new UISpaceFloatingTextViewController(kFloatingTextPrefab, _itemEditView.transform.position, AppSharedStrings.ItemStoredSuccessMessage, null, true);
			UISpaceFloatingTextViewController.Present(controller);
		}
		
		public void CancelTapped() {
			GameModeManager.Instance.DisableCurrentGameMode();
		}
		public void ConfirmTapped() {
			if (!_item.IsItemPlacementValid()) {
				GameModeManager.Instance.DisableCurrentGameMode();
			} else {
				IContainerCellBehaviour containerCellBehaviour = ContainerEditMode.MainContainer;
				
				// Remove the item just unstored from the building
				bool foundItem = containerCellBehaviour.ContainerModel.RemoveItemFromSlots(_item.ItemId);
				// If the slots no longer hold the item, the placement is abandoned and the flag
				// stays set.
				if(!foundItem) {
					GameModeManager.Instance.DisableCurrentGameMode();
					return;
				}
				
				// now attempt to place confirm the new position
				if (_item.AddItem()) {
					_needToRemoveItem = false;
					GameModeManager.Instance.DisableCurrentGameMode();
				} else {
					GameModeManager.Instance.DisableCurrentGameMode();
				}
			}
		}
		
		private void OnPurchaseSuccess() {
			GameModeManager.Instance.DisableCurrentGameMode();
		}
		
		public bool ConfirmEnabled() {
			return _item.IsItemPlacementValid();
		}
	}
}

/*
 * Controls the contextual edit panel for a placed item. ShowView reuses or creates the panel,
 * makes it follow the item's transform and listens for cell rotations; the panel's taps come back
 * here to rotate, store, sell, confirm or cancel. Store and sell may go through confirmation
 * dialogs whose static events are subscribed per request and removed in both the confirm and the
 * cancel handler, so handlers do not pile up. Confirm, cancel, a confirmed sale and a successful
 * store all end by disabling the current game mode. A non-null _reusableView marks the panel as
 * showing.
 */
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Items;
using Belsavel.Game.Items;
using Belsavel.Currency;
using Belsavel.GameModes;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Audio;

namespace Belsavel.Game
{
	public class ItemEditViewController : ICellEditContextualViewController, IItemEditViewController, IViewEventSubscriber, IViewDismissSubscriber
	{
		private const string kFloatingTextPrefab = "FloatingText";
		
		private ItemInfoTooltipViewController _tooltipViewController;
		private ReusableView _reusableView;
		private ItemEditView _itemEditView;
		private IEditableItem _item;
		private const string kStoreCellAudioAction = "storeCell";
		private const string kBuildingRotatedAudioAction = "buildingRotated";
		
		public ItemEditViewController(IEditableItem inItem)
		{
			_item = inItem;
		}
		
		public void Present()
		{
			ShowView();
		}
		
		private void ShowView()
		{
			ViewManagerExtensions.ReuseOrCreate<ReusableView>(ViewManagerRegistry.MainViewManager, "ItemEditView", (reusableView) => {
				_reusableView = reusableView;
				_itemEditView = reusableView.GetComponent<ItemEditView>();
				_itemEditView.Configure(this);
				_itemEditView.VerifyEnabled();
                // Confirm is enabled only while the item's placement is valid.
                _itemEditView.SetConfirmEnabled(ConfirmEnabled());
				
				SetToFollow(_item.ObjectTransform);
				// Added on each show and removed in OnViewDismiss.
				CellEventManager.OnCellRotated += HandleOnCellRotated;
				
				_reusableView.SubscribeToViewEvents(this);
				_reusableView.Show();
			});
		}
		
		private void HandleOnCellRotated(IEditableGridItem cell, Quaternion rotation)
		{
			// Rotation events are global, so only this item's rotations play the sound and
			// re-check placement; a rotation can turn a valid footprint invalid or the reverse.
			if(cell == (_item as IEditableGridItem))
			{
				
				AudioController.Instance.PlaySFXForAction(kBuildingRotatedAudioAction, 1f);
                _itemEditView.SetConfirmEnabled(ConfirmEnabled());
			}
		}
		
		public void SetActive(bool active)
		{
			if(IsShowing())
			{
				_itemEditView.SetActive(active);
				if(active)
				{
					_itemEditView.SetConfirmEnabled(ConfirmEnabled());
				}
			}
		}
		
		public void Dismiss()
		{
			if(IsShowing())
			{
				_reusableView.Hide();
			}
		}
		
		public bool IsShowing()
		{
			// _reusableView is set only in the creation callback, so this is false between Present
			// and the view's creation, and again after OnViewDismiss.
			return _reusableView != null;
		}
		
		public void Configure(MonoBehaviour data)
		{
			// The cast throws if data is not an IEditableItem.
			_item = (IEditableItem)data;
		}
		
		public void OnViewDismiss(GameObject view)
		{
			ViewPresentationManagerExtensions.Remove(ViewPresentationManager.Instance, ShowView);
			
			// Unsubscribes before clearing the field, which the next line would otherwise make
			// impossible.
			_reusableView.UnsubscribeToViewEvents(this);
			_reusableView = null;
			CellEventManager.OnCellRotated -= HandleOnCellRotated;
			if(_itemEditView != null)
			_itemEditView.gameObject.RemoveComponent<FollowTransformUIObject>();
		}

		public bool IsStoreEnabled()
		{
			return _item.CanStoreEditableItem();
		}
		
		public bool IsRotateEnabled()
		{
			return _item.CanRotateEditableItem();
		}

		public bool IsSellEnabled()
		{
			return _item.CanSellEditableItem();
		}

		public void SetToFollow(Transform targetTransform)
		{
			// Needs _itemEditView, so this can only be called after the view has been created.
			FollowTransformUIObject follow = _itemEditView.gameObject.AddComponent<FollowTransformUIObject>();
			follow.TargetTransform = targetTransform;
		}
		
		public void RotateTapped()
		{
			_item.RotateEditableItem();
		}

		public void StoreTapped()
		{
			// The app item is loaded only to read ShouldShowConfirmOnStore; store permission comes
			// from the editable item.
			var item = ItemFactory.LoadById<IAppItem>(_item.ItemId);

			if(_item.CanStoreEditableItem())
			{
				if(item.ShouldShowConfirmOnStore)
				{
					ConfirmStoreViewController stcvc = new ConfirmStoreViewController(_item.ItemId);
					// These handlers are removed in ConfirmStoreCell or CancelStoreCell, whichever
					// the dialog raises.
					ConfirmStoreViewController.OnConfirmStore += ConfirmStoreCell;
					ConfirmStoreViewController.OnCancelStore += CancelStoreCell;
					ConfirmStoreViewController.Present(stcvc, ViewPresentation.Immediate);
				}
				else
				{
					StoreItem();
				}
			}
		}

		// used to toggle between already showing item info and dismiss if so
		// or just present if not yet showing
		public void ToggleTooltip(RectTransform sourceButtonTransform)
		{
			// If the tooltip was closed elsewhere, IsShowing is false, so this tap opens a new one
			// instead of dismissing the old one.
			if(_tooltipViewController == null || !_tooltipViewController.IsShowing()) // if not showing yet, then present...
			{
				_tooltipViewController = new ItemInfoTooltipViewController(sourceButtonTransform, sourceButtonTransform, _item.ItemId, Direction.UpRight);
				ItemInfoTooltipViewController.Present(_tooltipViewController);
			}
			else // else we'll dismiss it...
			{
				_tooltipViewController.Dismiss();
				_tooltipViewController = null;
			}
		}
		
		public void ConfirmStoreCell()
		{
			ConfirmStoreViewController.OnConfirmStore -= ConfirmStoreCell;
			ConfirmStoreViewController.OnCancelStore -= CancelStoreCell;

			StoreItem();
		}

		public void CancelStoreCell()
		{
			ConfirmStoreViewController.OnConfirmStore -= ConfirmStoreCell;
			ConfirmStoreViewController.OnCancelStore -= CancelStoreCell;
		}

		public void StoreItem()
		{
			// The sound, the message and the mode exit happen only when storing succeeds; a failed
			// store stays in edit mode.
			if(_item.StoreEditableItem())
			{
				AudioController.Instance.PlaySFXForAction(kStoreCellAudioAction, 1.0f);
				ShowItemStoredMessage();
				GameModeManager.Instance.DisableCurrentGameMode();
			}
		}
		
		public void SellTapped()
		{				
			if(!_item.CanSellEditableItem())
			{
				// When selling has become unavailable since the last check, the buttons are
				// refreshed instead of opening the dialog.
				_itemEditView.VerifyEnabled();
				return;
			}
			var svc = new ConfirmSellViewController();
			svc.SetSellItem(_item.ItemId);
			ConfirmSellViewController.OnConfirmSell += ConfirmSell;
			ConfirmSellViewController.OnCancelSell += CancelSell;
			ConfirmSellViewController.Present(svc, ViewPresentation.Immediate);
		}

		private void ConfirmSell()
		{
			ConfirmSellViewController.OnConfirmSell -= ConfirmSell;
			ConfirmSellViewController.OnCancelSell -= CancelSell;
			GameModeManager.Instance.DisableCurrentGameMode();

			var item = ItemFactory.LoadById<IAppItem>(_item.ItemId);
			// The price feeds only the coin-flow log, and a missing item logs 0. For example, a
			// SellingPrice of 120 is logged as a currency amount of 120.
			int sellCoins = item == null ? 0 : item.CellBoardItem.SellingPrice;

			int currencyAmount = sellCoins;
			CoinFlowTrackUtils.LogCoinflow(true, "SellCell", new List<int>(){_item.ItemId}, null, string.Empty, 0, currencyAmount);

			_item.SellEditableItem();
		}

		private void CancelSell()
		{
			ConfirmSellViewController.OnConfirmSell -= ConfirmSell;
			ConfirmSellViewController.OnCancelSell -= CancelSell;
		}
		
		private void ShowItemStoredMessage()
		{
			// The message appears at the panel's current screen position.
			UISpaceFloatingTextViewController.Present(new UISpaceFloatingTextViewController(
				kFloatingTextPrefab, _itemEditView.transform.position, AppSharedStrings.ItemStoredSuccessMessage));
		}
		
		public void CancelTapped()
		{
			// Cancel restores the item's previous position before leaving the mode, while
			// ConfirmTapped keeps the item where it is.
			_item.ResetPosition();
			GameModeManager.Instance.DisableCurrentGameMode();
		}
		
		public void ConfirmTapped()
		{
			GameModeManager.Instance.DisableCurrentGameMode();
		}
		
		public bool ConfirmEnabled()
		{
			return _item.IsItemPlacementValid();
		}
	}
}

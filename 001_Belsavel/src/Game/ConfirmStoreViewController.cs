/*
 * Runs a confirmation dialog shown before an item is stored. The constructor loads the item by id,
 * and Present queues ShowView on the presentation manager. When ShowView runs, it pauses the main
 * canvas snapshot, hides the HUD, builds the dialog and hands this controller to the view, which
 * reads the loss amount, icon and texts from it. The user's choice raises one of two static events
 * and then hides the dialog. On dismiss, the HUD state, the queued presentation and the view
 * subscription are undone.
 */
using System;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
	public class ConfirmStoreViewController : IViewEventSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
	{
		private ConfirmStoreView _view;
		private IAppItem _item;
		
		/// <summary>
		/// Both events start with an empty handler, so raising them with no subscribers does not
		/// throw. Because they are static, subscribers must remove themselves or they stay attached
		/// across dialogs.
		/// </summary>
		public static event Action OnConfirmStore	= () => {};
		public static event Action OnCancelStore	= () => {};
		
		public ConfirmStoreViewController(int itemId)
		{
			_item = ItemFactory.LoadById<IAppItem>(itemId);
		}
		
		/// <summary>
		/// The ShowView delegate is queued rather than called, so the manager decides when the
		/// dialog appears according to type.
		/// </summary>
		public static void Present(ConfirmStoreViewController controller, ViewPresentation type)
		{
			ViewPresentationManagerExtensions.Push(ViewPresentationManager.Instance, controller.ShowView, type);
		}
		
		private void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
			
			ViewManagerExtensions.Create<Dialog>(ViewManagerRegistry.MainViewManager, "ConfirmStoreDialog", (dialog) => {
				HUDStack.Instance.Push(HUDStack.State.Hidden);
				
				_view = dialog.GetComponent<ConfirmStoreView>();
				_view.Configure(this);
				
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

				// Subscribing before Show ensures the dismiss callback reaches OnViewDismiss.
				dialog.SubscribeToViewEvents(this);
				dialog.Show();
			});
		}
		
		public void OnViewHideBegin(GameObject view)
		{
			// nothing
		}
		
		public void OnViewDismiss(GameObject view)
		{
			HUDStack.Instance.Remove(HUDStack.State.Hidden);
			// Removes the entry queued in Present; the delegate matches because it has the same
			// target and method.
			ViewPresentationManagerExtensions.Remove(ViewPresentationManager.Instance, ShowView);
			_view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
		}
		
		/// <summary>
		/// For businesses, the result is the length of the mastery star schedule, not a value of
		/// the item. Otherwise a positive population is returned as is, for example 3 gives 3. Zero
		/// or negative population gives 0.
		/// </summary>
		public int GetLossAmount()
		{
			if(_item.IsBusiness)
			{
				return GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule.Count;
			}
			
			if(_item.Population > 0)
			{
				return _item.Population;
			}
			
			return 0;
		}
		
		public string GetImagePath()
		{
			if(_item.IsBusiness)
			{
				return "icon_mastery.png";
			}
			
			if(_item.Population > 0)
			{
				return "icon_population.png";
			}
			
			// No icon in the same case where GetLossAmount returns 0.
			return string.Empty;
		}

		public string GetInfoString()
		{
			if(_item.IsBusiness)
			{
				return AppSharedStrings.StoreBusiness;
			}
			else if(_item.IsHouse)
			{
				return AppSharedStrings.StoreHouse;
			}
			else if(_item.IsCivicBuilding)
			{
				return AppSharedStrings.StoreCivic;
			}
			
			return string.Empty;
		}
		
		public string GetHeaderString()
		{
			if(_item.IsBusiness)
			{
				return AppSharedStrings.StoreBusinessHeader;
			}
			else if(_item.IsHouse)
			{
				return AppSharedStrings.StoreHouseHeader;
			}
			else if(_item.IsCivicBuilding)
			{
				return AppSharedStrings.StoreCivicHeader;
			}
			
			// Unlike GetInfoString, this falls back to a generic header rather than an empty
			// string.
			return AppSharedStrings.StoreHeader;
		}
		
		public void ConfirmStore()
		{
			// The event fires before the dialog hides, so subscribers run while the view still
			// exists.
			OnConfirmStore();
			Dismiss();
		}
		
		public void CloseDialog()
		{
			OnCancelStore();
			Dismiss();
		}
		
		public void Dismiss()
		{
			_view.GetComponent<Dialog>().Hide();
		}
	}
}

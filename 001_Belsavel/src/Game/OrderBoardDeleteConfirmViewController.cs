/*
 * Runs the confirm-delete dialog for the order board. Present queues ShowView with the view
 * presentation manager, and ShowView pauses the main canvas behind a snapshot, creates the dialog,
 * fills in the discard slot cooldown from app constants and adds back-button hiding and snapshot
 * removal. Confirming runs the caller's action and hides the dialog. On dismissal, confirmed or
 * not, ShowView leaves the queue, and a refusal is logged if no confirmation happened.
 */
using System;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class OrderBoardDeleteConfirmViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		private OrderBoardDeleteConfirmView _deleteConfirmView;
		
		private bool _deleteConfirmed = false;
		
		/// <summary>
		/// The empty default is replaced by the constructor argument.
		/// </summary>
		private Action _deleteConfirmedDelegate = () => {};
		
		public OrderBoardDeleteConfirmViewController (Action onDeleteConfirmed)
		{
			_deleteConfirmedDelegate = onDeleteConfirmed;
		}
		
		public static void Present(OrderBoardDeleteConfirmViewController controller, ViewPresentation type)
		{
			Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
		}
		
		private void ShowView()
		{
			MainCanvasSnapshotter.PauseAndDisplay();
			
			ViewManagerRegistry.MainViewManager.Create<Dialog>(
				"OrderBoardDeleteConfirmDialog",
				delegate(Dialog dialog)
				{
					_deleteConfirmView = dialog.GetComponent<OrderBoardDeleteConfirmView>();
					
					_deleteConfirmView.Configure(new OrderBoardDeleteConfirmViewConfig { cooldown = GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderBoardDiscardSlotCooldown, controller = this });
					
					dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
					dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

					dialog.SubscribeToViewEvents(this);
					dialog.Show();
				}
			);
			
			CoreLoopTrackUtils.LogCore("GameActions", "View", "Business", "Confirm Refresh Dialog", string.Empty, string.Empty, string.Empty);
		}
		
		public void OnViewDismiss(UnityEngine.GameObject view)
		{
			// Takes this request off the presentation manager's queue by passing the same ShowView
			// method.
			Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			_deleteConfirmView.GetComponent<Dialog>().UnsubscribeToViewEvents(this);

			if (!_deleteConfirmed)
			{
				CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Business", "No to Refresh", string.Empty, string.Empty, string.Empty);
			}
		}
		
		public void DeleteConfirmed()
		{
			// Set before the callback and Hide, so the dismissal that follows does not log a
			// refusal.
			_deleteConfirmed = true;
			
			_deleteConfirmedDelegate();
			
			_deleteConfirmView.GetComponent<Dialog>().Hide();
			CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Business", "Yes to Refresh", string.Empty, string.Empty, string.Empty);
		}
	}
}

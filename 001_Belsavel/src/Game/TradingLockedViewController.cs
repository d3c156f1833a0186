/*
 * Shows the locked-trading dialog for one item, with this class as the view's delegate. Present
 * queues ShowView, which pauses and displays the main canvas snapshot before creating the dialog
 * and attaches a snapshot removal behaviour to it. OnViewDismiss unsubscribes and removes ShowView
 * from the presentation queue.
 */
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Game.WorldEvent;
using Belsavel.Items;
using Belsavel.Social;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.Game
{
	public class TradingLockedViewController : ItemLockedViewDelegate, IViewEventSubscriber, IViewDismissSubscriber
	{
		ItemLockedView _lockedView;

        IAppItem _appItem;

        public TradingLockedViewController(IAppItem appItem)
		{
            _appItem = appItem;
		}

		public static void Present(TradingLockedViewController controller)
		{
			global::Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, ViewPresentation.Immediate);
		}

		void ShowView()
		{
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<ReusableDialog>("TradingLockedDialog", delegate(ReusableDialog reusableDialog)
			{
                _lockedView = reusableDialog.GetComponent<ItemLockedView>();
                _lockedView.Configure(new ItemLockedViewConfig() { viewDelegate = this, appItem = _appItem });
				reusableDialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                reusableDialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				reusableDialog.SubscribeToViewEvents(this);
				reusableDialog.Show();
			});
		}

		public void CloseDialog()
		{
			// Works only after ShowView's creation callback has set _lockedView; called earlier,
			// it throws a NullReferenceException.
			_lockedView.GetComponent<ReusableDialog>().Hide();
		}

		public void OnViewDismiss(UnityEngine.GameObject view)
		{
			view.GetComponent<ViewShowHideHelper>().Unsubscribe(this);

			global::Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
		}
	}
}

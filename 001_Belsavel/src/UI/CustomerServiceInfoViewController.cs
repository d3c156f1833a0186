/*
 * Presents the "CustomerServiceInfoDialog" through ViewPresentationManager and closes it from the
 * view's close handler. Present queues ShowView, which freezes a snapshot of the main canvas,
 * creates the dialog, hands the view its controller and shows it. The close handler hides the
 * dialog, and OnViewDismiss removes the queued ShowView and unsubscribes.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
	public class CustomerServiceInfoView : MonoBehaviour, IConfigurable<CustomerServiceInfoViewConfig>
	{
		CustomerServiceInfoViewController _controller;

		public void Configure(CustomerServiceInfoViewConfig config)
		{
			_controller = config.controller;
		}


		public void OnClosePressed()
		{
			_controller.CloseDialog();
		}
	}


	public class CustomerServiceInfoViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		CustomerServiceInfoView _infoView;

		public static void Present(CustomerServiceInfoViewController controller, ViewPresentation type)
		{	
			ViewPresentationManager.Instance.Push(controller.ShowView, type);		
		}

		void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();		

			ViewManagerRegistry.MainViewManager.Create<Dialog>("CustomerServiceInfoDialog", dialog => 
			{
				// The prefab is expected to carry a CustomerServiceInfoView; CloseDialog later
				// reaches the Dialog through this reference.
				_infoView = dialog.gameObject.GetComponent<CustomerServiceInfoView>();
				_infoView.Configure(new CustomerServiceInfoViewConfig() { controller = this });
				dialog.SubscribeToViewEvents(this);
				dialog.gameObject.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.gameObject.GetOrAddComponent<SnapshotRemovalBehavior>();
				dialog.Show();
			});
		}

		public void OnViewDismiss(GameObject view)
		{
			if (ViewPresentationManager.Instance != null) 
			{
				ViewPresentationManager.Instance.Remove (ShowView);
			}

			view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
		}

		public void CloseDialog()
		{
			_infoView.GetComponent<Dialog>().Hide();
		}
	}
}

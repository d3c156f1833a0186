/*
 * Shows a confirmation dialog named by dialogName and forwards its two buttons to the controller's
 * confirmPositive and confirmNegative callbacks. The caller fills in the public fields and then
 * calls Present, which snapshots the main canvas and creates the dialog.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
	[RequireComponent(typeof(Dialog))]
	public class GenericConfirmationView : MonoBehaviour, IConfigurable<GenericConfirmationViewController>
	{
		GenericConfirmationViewController _controller;

		public void Configure(GenericConfirmationViewController inputController)
		{
			_controller = inputController;
		}

		public void ConfirmPositive()
		{
			_controller.confirmPositive();
		}

		public void ConfirmNegative()
		{
			_controller.confirmNegative();
		}
	}

	public class GenericConfirmationViewController
	{
		public Callback confirmPositive;
		public Callback confirmNegative;

		public string dialogName;

		public static void Present(GenericConfirmationViewController controller)
		{
			controller.ShowView();
		}

		void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();		

			ViewManagerRegistry.MainViewManager.Create<Dialog>(dialogName, dialog => 
			{
				var view = dialog.gameObject.GetComponent<GenericConfirmationView>();
				view.Configure(this);
				// The hide is appended after the caller's callbacks, so a button press runs the
				// caller's handler first and then closes the dialog.
				confirmNegative += dialog.Hide; // Leave dialog when x button clicked
				confirmPositive += dialog.Hide;
				dialog.gameObject.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.gameObject.GetOrAddComponent<SnapshotRemovalBehavior>();
				dialog.Show();
			});
		}
	}
}

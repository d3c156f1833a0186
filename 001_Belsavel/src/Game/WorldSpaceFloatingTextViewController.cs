/*
 * Presents a floating text over a world point. Present asks the main view manager to reuse or
 * create the prefab at that point. Its callback hands this controller to the FloatingTextView's
 * Configure, subscribes to the view's events, moves the view to the bottom and shows it.
 */
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Game
{
/// <summary>
/// Shows a pooled floating text over a point of the game world, placed where the camera shows that
/// point when it appears.
/// </summary>
public class WorldSpaceFloatingTextViewController : IFloatingTextViewController, IViewEventSubscriber, IViewDismissSubscriber
{
	private FloatingTextView _view;
	private string _prefabName;

	private Vector3 _worldPosition;
	private string _msg;
	private string _image;

	public WorldSpaceFloatingTextViewController(string prefabName, Vector3 worldPosition, string msg, string image = null)
	{
		_prefabName = prefabName;
		_worldPosition = worldPosition;
		_msg = msg;
		_image = image;
	}

	public static void Present(WorldSpaceFloatingTextViewController controller)
	{
		controller.ShowView();
	}

	private void ShowView()
	{
		// _view is set only inside this callback. Calling DismissFloatingText or OnViewDismiss
		// before the view manager runs the callback finds _view null.
		ViewManagerRegistry.MainViewManager.ReuseOrCreateAtWorldPoint<ReusableView>(_prefabName, _worldPosition, reusableView =>
		{
			_view = reusableView.GetComponent<FloatingTextView>();
			_view.Configure(this);

			reusableView.SubscribeToViewEvents(this);
			// The view always moves to the bottom, with no option to skip it as the UI-space
			// controller has.
			ViewManagerRegistry.MainViewManager.MoveToBottom(reusableView.gameObject);

			reusableView.Show();
		});
	}

	public void OnViewDismiss(GameObject view)
	{
		_view.GetComponent<ReusableView>().UnsubscribeToViewEvents(this);
	}

	public void DismissFloatingText()
	{
		_view.GetComponent<ReusableView>().Hide();
	}

	public string Text {
		get {
			return _msg;
		}
	}

	public string Image {
		get {
			return _image;
		}
	}
}
}

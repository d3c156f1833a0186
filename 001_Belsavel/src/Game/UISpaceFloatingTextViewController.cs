using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Game
{
/// <summary>
/// Shows a pooled floating text at a point of the UI, such as over a button or a dialog.
/// </summary>
public class UISpaceFloatingTextViewController : IFloatingTextViewController, IViewEventSubscriber, IViewDismissSubscriber
{
	private FloatingTextView _view;
	private string _prefabName;

	private Vector3 _position;
	private string _msg;
	private string _image;
	private bool _shouldMoveToBottom;

	/// <summary>
	/// The position is in the UI's world space, as a UI transform's position gives it.
	/// </summary>
	public UISpaceFloatingTextViewController(string prefabName, Vector3 position, string msg, string image = null, bool shouldMoveToBottom = true)
	{
		_prefabName = prefabName;
		_position = position;
		_msg = msg;
		_image = image;
		_shouldMoveToBottom = shouldMoveToBottom;
	}

	public static void Present(UISpaceFloatingTextViewController controller)
	{
		controller.ShowView();
	}

	private void ShowView()
	{
		ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>(_prefabName, reusableView =>
		{
			reusableView.transform.position = _position;

			_view = reusableView.GetComponent<FloatingTextView>();
			_view.Configure(this);

			reusableView.SubscribeToViewEvents(this);

			if (_shouldMoveToBottom) {
				ViewManagerRegistry.MainViewManager.MoveToBottom(reusableView.gameObject);
			}

			reusableView.Show();
		});
	}

	public void OnViewDismiss(GameObject view)
	{
		// This unsubscribes so a reused view doesn't notify this controller again.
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

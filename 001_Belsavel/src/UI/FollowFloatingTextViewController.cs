/*
 * Shows a pooled floating text view at a target's world position and makes it follow that
 * transform until it is dismissed. Present runs ShowView, whose callback configures the view with
 * this controller as its text and image source. When the view's tween ends it calls
 * DismissFloatingText, which hides the view, and the dismiss event then detaches the follow
 * component.
 */
using UnityEngine;
using Belsavel;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.UI
{
public class FollowFloatingTextViewController : IFloatingTextViewController, IViewEventSubscriber, IViewDismissSubscriber
{
	private FloatingTextView _view;
	private string _prefabName;

	private Transform _targetTransform;
	private string _msg;
	private string _image;
	private bool _shouldMoveToBottom;

	public FollowFloatingTextViewController(string prefabName,  Transform targetTransform, string msg, string image = null, bool shouldMoveToBottom = true)
	{
		_prefabName = prefabName;
		_targetTransform = targetTransform;
		_msg = msg;
		_image = image;
		_shouldMoveToBottom = shouldMoveToBottom;
	}

	public static void Present( FollowFloatingTextViewController controller)
	{
		controller.ShowView();
	}

	private void ShowView()
	{
		// The target's position is read once here, for placement only; afterwards the
		// FollowTransformUIObject keeps the view tracking the target.
		ViewManagerRegistry.MainViewManager.ReuseOrCreateAtWorldPoint<ReusableView>( _prefabName, _targetTransform.position, reusableView =>
		{
			_view = reusableView.GetComponent<FloatingTextView>();
			_view.Configure(this);

			reusableView.SubscribeToViewEvents(this);

			if (_shouldMoveToBottom) {
				ViewManagerRegistry.MainViewManager.MoveToBottom(reusableView.gameObject);
			}

			var uiFollow = reusableView.gameObject.GetOrAddComponent<FollowTransformUIObject>();
			uiFollow.TargetTransform = _targetTransform;

			reusableView.Show();
		});
	}

	#region IViewDismissSubscriber implementation

	public void OnViewDismiss(GameObject view)
	{
		// This runs after Hide. Unsubscribing and removing the follow component mean a pooled view
		// that is reused later carries nothing over from this controller.
		_view.GetComponent<ReusableView>().UnsubscribeToViewEvents(this);


		_view.gameObject.RemoveComponent<FollowTransformUIObject>();
	}

	#endregion

	public void DismissFloatingText()
	{
		_view.GetComponent<ReusableView>().Hide();
	}

	#region IFloatingTextViewController implementation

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

	#endregion
}
}

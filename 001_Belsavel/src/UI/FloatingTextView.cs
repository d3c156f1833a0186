using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.UI
{
/// <summary>
/// Pop-up that shows the controller's text and an optional image. It asks the controller to dismiss
/// it once its one-shot tween ends.
/// </summary>
public class FloatingTextView : MonoBehaviour, IRecyclable, IConfigurable<IFloatingTextViewController>
{
	public void Configure(IFloatingTextViewController controller)
	{
		_controller = controller;

		// The image loads only if the controller gives one, so the sprite from a previous use can
		// stay.
		_floatingText.text = controller.Text;
		if (controller.Image != null) {
			_floatingCurrencyImage.AsyncLoadSprite(controller.Image);
		}

		_tweenController.PlayOneShot ( ()=>
		{
			_controller.DismissFloatingText ();
		});
	}

	public void OnReuse() { }
	
	public void OnStore()
	{
		// The controller reference is dropped when the view goes back to the pool.
		_controller = null;
	}

	private IFloatingTextViewController _controller;

	[SerializeField]
	private FontController _floatingText;

	[SerializeField]
	private UnityEngine.UI.Image _floatingCurrencyImage;

	/// <summary>
	/// Using UIViewControls tween controller, so it animates only
	///  while visible, and doesn't burn CPU when popup is hidden
	/// </summary>
	[SerializeField]
	private TweenController _tweenController;
}
}

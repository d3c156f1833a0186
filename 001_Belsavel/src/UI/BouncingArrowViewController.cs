/*
 * Loads or reuses a "BouncingArrow" view through the main view manager, configures it with a
 * HighlightArrowConfig built in the constructor, and shows it. Dismiss cancels a load that is
 * still pending and hides a view already shown. OnViewDismiss then drops the subscription and the
 * view reference.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
	public class BouncingArrowViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		private ReusableView _view;
		private HighlightArrowConfig _highlightArrowConfig;
		private ViewLoadRequest _viewLoadRequest;

		public BouncingArrowViewController(Transform targetTransform, Direction direction = Direction.Top, Vector3 offset = default(Vector3), bool destroyIfTargetLost = false, Vector3 worldSpaceOffset = default(Vector3))
		{
			_highlightArrowConfig = new HighlightArrowConfig
			{
				DestroyIfTargetLost = destroyIfTargetLost,
				OffsetDirection = direction,
				UISpaceOffset = offset,
				WorldSpaceOffset = worldSpaceOffset,
				TargetTransform = targetTransform
			};
		}


		public static void Present(BouncingArrowViewController controller)
		{	
			controller.ShowView();
		}

		private void ShowView()
		{
			// The request is kept so Dismiss can cancel it if the view has not arrived yet; the
			// callback fills _view only once loading completes.
			_viewLoadRequest = ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("BouncingArrow", view =>
				{
					_view = view;

					IConfigurable<HighlightArrowConfig> arrowView = _view.GetComponent<IConfigurable<HighlightArrowConfig>>();
					// A prefab without any IConfigurable<HighlightArrowConfig> gets a
					// BouncingArrowView added, so the arrow still receives its config.
					if (arrowView == null)
					{
						arrowView = _view.gameObject.AddComponent<BouncingArrowView>();
					}

					arrowView.Configure(_highlightArrowConfig);
					_view.SubscribeToViewEvents(this);
					_view.Show();
				});
		}

		public void Dismiss()
		{
			if (_viewLoadRequest != null)
			{
				_viewLoadRequest.Cancel();
				_viewLoadRequest = null;
			}
			if (_view != null)
			{
				_view.Hide();
			}
		}

		public void OnViewDismiss(GameObject view)
		{
			_view.UnsubscribeToViewEvents(this);
			_view = null;
		}
	}
}

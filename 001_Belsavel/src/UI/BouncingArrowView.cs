/*
 * Orients the arrow view and attaches it to its target each time the view begins to show, using
 * the HighlightArrowConfig passed in by Configure. On Awake it registers with a ViewShowHideHelper
 * to receive the show-begin event. On that event it rotates the art for the configured direction
 * and sets up a follow component that tracks the target.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
	public class BouncingArrowView : MonoBehaviour, IConfigurable<HighlightArrowConfig>, IViewEventSubscriber, IViewShowBeginSubscriber
	{
		private ViewShowHideHelper _showHideHelper;
		private HighlightArrowConfig _highlightArrowConfig;

		private void Awake()
		{
			_showHideHelper = gameObject.GetOrAddComponent<ViewShowHideHelper>();
			_showHideHelper.Subscribe(this);
		}

		private void OnDestroy()
		{
			_showHideHelper.Unsubscribe(this);
		}

		/// <summary>
		/// Must be called before the view shows, because OnViewShowBegin reads the stored config
		/// without a null check.
		/// </summary>
		public void Configure(HighlightArrowConfig data)
		{
			_highlightArrowConfig = data;
		}

		public void OnViewShowBegin(GameObject view)
		{
			SetViewDirection();
			SetFollow();
		}

		private void SetViewDirection()
		{
			// Resetting to identity first makes the rotation absolute, so a reused view does not
			// stack turns left over from an earlier show.
			transform.rotation = Quaternion.identity;
			switch (_highlightArrowConfig.OffsetDirection)
			{
				case Direction.Top:
					break;

				case Direction.Bottom:
					// The art points up for Top; the other directions turn it 180, 270 or 90
					// degrees around the z axis (a positive turn is counter-clockwise).
					transform.Rotate(new Vector3(0f, 0f, 180f));
					break;

				case Direction.Right:
					transform.Rotate(new Vector3(0f, 0f, 270f));
					break;

				case Direction.Left:
					transform.Rotate(new Vector3(0f, 0f, 90f));
					break;
			}
		}

		private void SetFollow()
		{
			IFollowUIObject followUIObject;
			// The 'as' cast yields null for a plain Transform, so UI targets get the RectTransform
			// follower and world objects get the Transform follower. The other kind is removed so
			// that a reused view keeps only one follower.
			if (_highlightArrowConfig.TargetTransform as RectTransform)
			{
				followUIObject = gameObject.GetOrAddComponent<FollowRectTransformUIObject>();
				gameObject.RemoveComponent<FollowTransformUIObject>();
			}
			else
			{
				followUIObject = gameObject.GetOrAddComponent<FollowTransformUIObject>();
				gameObject.RemoveComponent<FollowRectTransformUIObject>();
			}
				
			followUIObject.TargetTransform = _highlightArrowConfig.TargetTransform;
			followUIObject.Offset = _highlightArrowConfig.UISpaceOffset;
			followUIObject.WorldSpaceOffset = _highlightArrowConfig.WorldSpaceOffset;
			followUIObject.DestroyIfTargetLost = _highlightArrowConfig.DestroyIfTargetLost;
		}
	}
}

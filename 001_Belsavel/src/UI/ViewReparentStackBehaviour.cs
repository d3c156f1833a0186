using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// Used to keep track of various parents, in case a prefab is moved around from one
	/// parent to another.
	/// </summary>
	public class ViewReparentStackBehaviour : MonoBehaviour
	{
		RectTransform RectTransform {
			get {
				if (_rectTransform == null) _rectTransform = GetComponent<RectTransform> ();
				return _rectTransform;
			}
		}

		ViewManager ParentViewManager {
			get {
				if (_parentViewManager == null) _parentViewManager = GetComponentInParent<ViewManager> ();
				return _parentViewManager;
			}
		}

		Canvas ParentCanvas {
			get {
				if (_parentCanvas == null) _parentCanvas = GetComponentInParent<Canvas> ();
				return _parentCanvas;
			}
		}

		void Update ()
		{
			// With no stored parent there is nothing to follow, so the view is not moved.
			if (_parentDataList.Count > 0) {
				var movementDelta = GetMovementDelta ();
				var position = RectTransform.anchoredPosition;
				// Shifts the view by as much as the stored parent's corner moved since last frame,
				// so it stays lined up with that parent after being moved elsewhere.
				RectTransform.anchoredPosition = new Vector2 (position.x + movementDelta.x, position.y + movementDelta.y);

				StorePreviousPosition ();
			}
		}

		/// <summary>
		/// Remove parent data at the specified index from the list. Removing the first
		/// entry makes it the next move target.
		/// </summary>
		public void RemoveParentData (int index)
		{
			// The removed first entry becomes the move target that RefreshInHierarchy will apply.
			if (index == 0) {
				_moveTarget = _parentDataList.GetFirst ();
			}
			_parentDataList.RemoveAt (index);
		}

		/// <summary>
		/// Push a new parent onto the stack and move the game object into the ViewManager.
		/// </summary>
		public void PushParentData ()
		{
			ParentData parentData;
			// Without a pending target the current parent, sibling index and position are
			// recorded; otherwise the pending target is pushed in their place.
			if (_moveTarget == null) {
				parentData = new ParentData ();
				parentData.parent = transform.parent as RectTransform;
				parentData.siblingIndex = transform.GetSiblingIndex ();
				parentData.anchoredPosition = RectTransform.anchoredPosition;
			}
			else {
				parentData = _moveTarget;
			}

			_parentDataList.Insert (0, parentData);

			_moveTarget = new ParentData ();
			_moveTarget.parent = ParentViewManager.transform as RectTransform;
			// Sibling index equal to the child count places the view last, so it draws above the
			// manager's other children.
			_moveTarget.siblingIndex = ParentViewManager.transform.childCount;
			_moveTarget.anchoredPosition = RectTransform.anchoredPosition;
		}

		/// <summary>
		/// Move the game object back into the latest parent in the stack.
		/// </summary>
		public void RefreshInHierarchy ()
		{
			// Does nothing unless a push or removal has set a target since the last refresh.
			if (_moveTarget == null) {
				return;
			}
			RectTransform.SetParent (_moveTarget.parent);
			RectTransform.SetSiblingIndex (_moveTarget.siblingIndex);
			RectTransform.anchoredPosition = _moveTarget.anchoredPosition;
			_moveTarget = null;

			// Resets the baseline so the next Update does not count the reparent as movement.
			StorePreviousPosition ();
		}

		/// <summary>
		/// Calculate the difference in anchored position between off parent transforms so
		/// we can move the game object accordingly as it is reshuffled in the hierarchy.
		/// </summary>
		/// <returns>Movement delta since the last position change.</returns>
		Vector2 GetMovementDelta ()
		{
			var parentDataWorldCorners = new Vector3[4];
			// Callers must keep the list non-empty; Update only calls this when it has entries.
			_parentDataList.GetFirst ().parent.GetWorldCorners (parentDataWorldCorners);

			var currentPosition = new Vector2 (parentDataWorldCorners [0].x, parentDataWorldCorners [0].y);
			var width = ParentCanvas.transform.localScale;
			// World-space distance is divided by the canvas scale to give anchored units; a corner
			// moving 20 world units on a canvas of scale 2 moves the view by 10.
			return new Vector2 ((currentPosition.x - _previousPosition.x) * 1f / width.x, (currentPosition.y - _previousPosition.y) * 1f / width.y);
		}

		/// <summary>
		/// Retrives the first world position of the parent transform and stores the value
		/// in _previousPosition.
		/// </summary>
		void StorePreviousPosition ()
		{
			if (_parentDataList.IsEmpty ())
				return;

			var parentDataWorldCorners = new Vector3[4];
			_parentDataList.GetFirst ().parent.GetWorldCorners (parentDataWorldCorners);

			_previousPosition = new Vector2 (parentDataWorldCorners [0].x, parentDataWorldCorners [0].y);
		}

		ParentData _moveTarget;
		RectTransform _rectTransform;
		ViewManager _parentViewManager;
		Canvas _parentCanvas;
		Vector2 _previousPosition;

		List<ParentData> _parentDataList = new List<ParentData> ();

		class ParentData
		{
			public int siblingIndex;
			public RectTransform parent;
			public Vector2 anchoredPosition;
		}
	}
}

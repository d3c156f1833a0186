/*
 * Lets a UI element be dragged by pointer or touch and then puts it back where it started. On
 * pointer down, Setup records the element's parent, sibling index, local position and the
 * pointer's local point. The element is then reparented under the main view manager and follows
 * the pointer until release. Each handled event is forwarded to the optional Listener, and the
 * pointer-down and drag-started flags record which closing notifications are still owed. Cleanup
 * undoes the reparenting, and when it is called from outside the handlers it sends those pending
 * OnPointerUp and OnUIObjectEndDrag calls itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class DragUIObject : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		[SerializeField] private Vector2 _positionOffset = Vector2.zero;
		[SerializeField] private bool _shouldCenter;

        public IDragUIObjectListener Listener { private get; set; }
        public bool ShouldCenter { private get { return _shouldCenter; } set { _shouldCenter = value; } }
	    public Vector2 PositionOffset { private get { return _positionOffset; } set { _positionOffset = value;} }

		private Vector2 _startingLocalPosition;
		private Vector2 _startingPointerPosition;
		private int _startingSiblingIndex;
		private Transform _startingParent;
		private bool _pointerDownHandled;
		private bool _dragStartHandled;
		/// <summary>
		/// Cleared by Setup and refreshed by each handler, so an outside Cleanup can replay the
		/// latest event to the listener.
		/// </summary>
		private PointerEventData _lastPointerEventData;
		/// <summary>
		/// Set only by Setup and cleared by Cleanup, so a second Cleanup, or one without a prior
		/// press, does nothing.
		/// </summary>
		private bool _wasSetup;


		private void Setup(PointerEventData eventData)
		{
			_wasSetup = true;
			// Setup runs before OnPointerDown reparents, so this point is taken in the original
			// parent's space.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.transform as RectTransform, eventData.position, eventData.pressEventCamera, out _startingPointerPosition);
			_startingLocalPosition = transform.localPosition;
			_startingSiblingIndex = transform.GetSiblingIndex();
			_startingParent = transform.parent;
			_lastPointerEventData = null;
		}

		public void Cleanup(bool fromHandler = false)
		{
			if (!_wasSetup)
			{
				return;
			}
			
			// The parent is restored before the sibling index, because the index only has meaning
			// among the original parent's children.
			transform.SetParent(_startingParent);
			transform.SetSiblingIndex(_startingSiblingIndex);
			transform.localPosition = _startingLocalPosition;

			// OnPointerUp passes true and notifies the listener itself. Skipping the replay here
			// keeps the listener from getting two pointer-up calls.
			if (!fromHandler && _lastPointerEventData != null && Listener != null)
			{
				if (_pointerDownHandled)
				{
					_pointerDownHandled = false;
					Listener.OnPointerUp(_lastPointerEventData);
				}
				if (_dragStartHandled)
				{
					_dragStartHandled = false;
					Listener.OnUIObjectEndDrag(_lastPointerEventData);
				}
			}
			
			_wasSetup = false;
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			Setup(eventData);

			// Lifts the element out of its original parent for the drag; Cleanup later puts it
			// back.
			transform.SetParent(ViewManagerRegistry.MainViewManager.transform);

			SetPosition(eventData);
			_pointerDownHandled = true;
			_lastPointerEventData = eventData;

			if (Listener != null)
			{
				Listener.OnPointerDown(eventData);
			}
		}
	

		public void OnBeginDrag(PointerEventData eventData)
		{
			_dragStartHandled = true;
			_lastPointerEventData = eventData;
			if (Listener != null)
			{
				Listener.OnUIObjectBeginDrag(eventData);
			}
		}

		public void OnDrag(PointerEventData eventData)
		{
			// Drag moves before OnBeginDrag, or after OnEndDrag, are ignored.
			if (!_dragStartHandled)
			{
				return;
			}

			SetPosition(eventData);
			_lastPointerEventData = eventData;
			if (Listener != null)
			{
				Listener.OnUIObjectDrag(eventData);
			}
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			if (!_dragStartHandled)
			{
				return;
			}

			_lastPointerEventData = eventData;
			_dragStartHandled = false;
			if (Listener != null)
			{
				Listener.OnUIObjectEndDrag(eventData);
			}
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			if (!_pointerDownHandled)
			{
				return;
			}

			_lastPointerEventData = eventData;
			_pointerDownHandled = false;
			// The flag is cleared before Cleanup so its state already shows that pointer-up was
			// handled. Cleanup(true) restores the transform without notifying, and the listener
			// call follows below.
			Cleanup(true);
			if (Listener != null)
			{
				Listener.OnPointerUp(eventData);
			}
		}
		
		private void SetPosition(PointerEventData eventData)
		{
			Vector2 pointer = Vector2.zero;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.transform as RectTransform, eventData.position, eventData.pressEventCamera, out pointer);
			if (ShouldCenter)
			{
				transform.localPosition = pointer + PositionOffset;
			}
			else
			{
				// Moves by the pointer's travel since the press. Example: start (10,10), press
				// point (40,40), pointer now (60,45) gives (30,15) plus PositionOffset. The
				// centered branch above puts pointer (100,50) with offset (0,20) at (100,70).
				transform.localPosition = _startingLocalPosition + (pointer - _startingPointerPosition) + PositionOffset;
			}
		}
	}
}

/*
 * Selects the listener object, or this object, through the selection manager when a press on it is
 * released without a drag. When shouldDebounce is set, presses and releases pass through a static
 * TouchCoordinator shared by all instances, which can refuse them. A deselection notice that
 * arrives after the press blocks selection on that release. Starting a drag on an object that is
 * not selected clears the current selection, and destroying this object while it is selected
 * deselects it.
 */
namespace Belsavel.InputHandling
{
	using UnityEngine;
	using UnityEngine.EventSystems;
	
	[RequireComponent(typeof(Collider))]
	public class SelectableObject : MonoBehaviour, ISelectionSubscriber, IPointerUpHandler, IPointerDownHandler, IBeginDragHandler, IDragHandler
	{
		public GameObject listener;
		public bool shouldDebounce = true;
		static TouchCoordinator _touchCoordinator = new TouchCoordinator();

		private bool _wasDeselected = false;

		private void OnDestroy()
		{
			if(Singleton<SelectionManager>.Instance.IsSelected(gameObject))
			{
				Singleton<SelectionManager>.Instance.Deselect();
			}
		}

		public void OnPointerDown (PointerEventData eventData)
		{
			GameObject listenerObject = (listener != null) ? listener : gameObject;
			if(shouldDebounce && !_touchCoordinator.OnTouchDown(listenerObject))
			{
				return;
			}
			// Reset only for presses the coordinator accepts.
			_wasDeselected = false;
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			GameObject listenerObject = (listener != null) ? listener : gameObject;

			if(!Singleton<SelectionManager>.Instance.IsSelected(listenerObject))
			{
				Singleton<SelectionManager>.Instance.Deselect();
			}
		}
		
		public void OnDrag(PointerEventData eventData)
		{			
		}
		
		public void OnPointerUp (PointerEventData eventData)
		{
			GameObject listenerObject = (listener != null) ? listener : gameObject;
			if(shouldDebounce && !_touchCoordinator.OnTouchUp(listenerObject))
			{
				return;
			}
			
			if(eventData.dragging || _wasDeselected)
				return;

			Singleton<SelectionManager>.Instance.SelectObject(listenerObject);
		}
		
		public void OnManagedSelection() 
		{
		}
		
		public void OnManagedDeselection()
		{
			_wasDeselected = true;
		}
		
		public bool IsActive()
		{
			return true;
		}
	}
}

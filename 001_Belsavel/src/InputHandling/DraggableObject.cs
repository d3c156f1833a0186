/*
 * Turns Unity's begin-drag, drag and end-drag pointer events into movement and messages. Each drag
 * step first moves the object through the overridable DragObject and then sends OnDragUpdated; the
 * start and end of a drag send OnDragStarted and OnDragEnded. Messages go to the listener object
 * if one is set, otherwise to this object, and a missing receiver is ignored. Subclasses hook
 * Awake through HandleAwake.
 */
namespace Belsavel.InputHandling
{
	using UnityEngine;
	using UnityEngine.EventSystems;

    [RequireComponent(typeof(Collider))]
    public class DraggableObject : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public GameObject listener;
		
		private void Awake()
		{
			HandleAwake();
		}
		
		protected virtual void HandleAwake() {}
		
		public void OnBeginDrag(PointerEventData eventData)
		{
			HandleDragStarted();
		}
		
		public void OnDrag(PointerEventData eventData)
		{
			DragObject(eventData.pressEventCamera, eventData.position);
			HandleDragUpdated();
		}
		
		public void OnEndDrag(PointerEventData eventData)
		{
			HandleDragEnded();
		}
		
		protected virtual void DragObject(Camera eventCamera, Vector2 pointerPosition)
		{
			Vector3 objectPosition = transform.position;
			Vector3 screenSpaceObjectPosition = eventCamera.WorldToScreenPoint(objectPosition);
			// The pointer is put at the object's current screen depth and converted back to world
			// space. Only the new X and Z are used, so the object keeps its Y.
			Vector3 newObjectWorldPosition = eventCamera.ScreenToWorldPoint(new Vector3(pointerPosition.x, pointerPosition.y, screenSpaceObjectPosition.z));
			transform.position = new Vector3(newObjectWorldPosition.x, objectPosition.y, newObjectWorldPosition.z);
		}
		
		protected virtual void HandleDragStarted()
		{
			GameObject listenerObject = (listener != null) ? listener : gameObject;
			listenerObject.SendMessage("OnDragStarted", this, SendMessageOptions.DontRequireReceiver);
		}
		
		protected virtual void HandleDragUpdated()
		{
			GameObject listenerObject = (listener != null) ? listener : gameObject;
			listenerObject.SendMessage("OnDragUpdated", this, SendMessageOptions.DontRequireReceiver);
		}
		
		protected virtual void HandleDragEnded()
		{
			GameObject listenerObject = (listener != null) ? listener : gameObject;
			listenerObject.SendMessage("OnDragEnded", this, SendMessageOptions.DontRequireReceiver);
		}
	}
}

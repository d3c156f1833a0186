/*
 * Moves the listener object during a drag instead of the object that received the drag, or moves
 * this object when no listener is set.
 */
namespace Belsavel.InputHandling
{
	using UnityEngine;
	using UnityEngine.EventSystems;

	public class DragForwardingObject : DraggableObject
	{
		protected override void DragObject (Camera eventCamera, Vector2 pointerPosition)
		{
			GameObject listenerObject = (listener != null) ? listener : gameObject;
			
			Vector3 objectPosition = listenerObject.transform.position;
			Vector3 screenSpaceObjectPosition = eventCamera.WorldToScreenPoint(objectPosition);
			// The pointer is placed at the object's current screen depth. Only the resulting X and
			// Z are kept, so the object slides while keeping its height.
			Vector3 newObjectWorldPosition = eventCamera.ScreenToWorldPoint(new Vector3(pointerPosition.x, pointerPosition.y, screenSpaceObjectPosition.z));
			listenerObject.transform.position = new Vector3(newObjectWorldPosition.x, objectPosition.y, newObjectWorldPosition.z);
		}
	}
}

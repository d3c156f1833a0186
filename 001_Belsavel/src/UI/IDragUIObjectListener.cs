/*
 * Receives pointer down and up, plus drag begin, update and end for a UI object, each with Unity
 * PointerEventData.
 */
using UnityEngine.EventSystems;
using Belsavel.UI;

namespace Belsavel.UI
{
	public interface IDragUIObjectListener
	{
		void OnPointerDown(PointerEventData eventData);
	
		void OnUIObjectBeginDrag(PointerEventData eventData);
		
		void OnUIObjectDrag(PointerEventData eventData);
		
		void OnUIObjectEndDrag(PointerEventData eventData);
		
		void OnPointerUp(PointerEventData eventData);
	}
}

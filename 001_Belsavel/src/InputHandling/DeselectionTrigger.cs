/*
 * Clears the selection manager's current selection whenever a pointer is pressed on this object.
 */
namespace Belsavel.InputHandling
{
	using UnityEngine;
	using UnityEngine.EventSystems;
	
	public class DeselectionTrigger : MonoBehaviour, IPointerDownHandler
	{			
		public void OnPointerDown (PointerEventData eventData)
		{
			Singleton<SelectionManager>.Instance.Deselect();
		}
	}
}

/*
 * Hides the linked object while this UI element is selected and shows it again on deselection,
 * through the event system's select and deselect callbacks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Belsavel.UI
{
	public class DisableObjectOnUISelectionBehaviour : MonoBehaviour, IEventSystemHandler, ISelectHandler, IDeselectHandler
	{
		[SerializeField] private GameObject _objectToDisableOnSelection;

		public void OnDeselect(BaseEventData eventData)
		{
			_objectToDisableOnSelection.SetActive(true);
		}

		public void OnSelect(BaseEventData eventData)
		{
			_objectToDisableOnSelection.SetActive(false);
		}
	}
}

/*
 * In Awake, sets the event system's drag threshold from a physical distance in inches.
 */
namespace Belsavel.InputHandling
{
	using UnityEngine;
	using UnityEngine.EventSystems;
	
	public class DragThresholdDPIScaler : MonoBehaviour
	{
		[SerializeField] 
		private EventSystem _eventSystem;

		[SerializeField]
		private float _dragThresholdInchDistance = 0.25f;

		private void Awake()
		{
			// Falls back to an EventSystem on this object; if there is none, nothing changes.
			if(_eventSystem == null)
			{
				_eventSystem = GetComponent<EventSystem>();
				
				if(_eventSystem == null)
					return;
			}
			
			_eventSystem.ApplyDragThresholdDistance(_dragThresholdInchDistance);
		}
	}
}

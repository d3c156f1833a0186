/*
 * Sets an event system's pixel drag threshold from a distance in inches.
 */
namespace Belsavel.InputHandling
{
	using UnityEngine;
	using UnityEngine.EventSystems;

	public static class EventSystemExtensions
	{
		public static void ApplyDragThresholdDistance(this EventSystem eventSystem, float distanceInInches)
		{
			// For example, 0.25 inches at 320 dpi gives 80 pixels.
			eventSystem.pixelDragThreshold = Mathf.RoundToInt(distanceInInches * Screen.dpi);
		}
	}
}

/*
 * Rejects a touch when a raycast through the current event system's raycasters hits
 * selectedGameObject at that point, and accepts every other touch.
 */
namespace Belsavel.InputHandling
{
	using UnityEngine;
	using UnityEngine.EventSystems;
	using System.Collections.Generic;

	public class GameObjectSelectionTouchValidator : TouchValidator
	{
	    public GameObject selectedGameObject;

	    public override bool IsTouchValid(Vector2 point)
	    {
	        List<RaycastResult> raycastResults = new List<RaycastResult>();
	        var eventData = new PointerEventData(EventSystem.current);
	        eventData.position = point;
	        EventSystem.current.RaycastAll(eventData, raycastResults);

	        foreach(RaycastResult result in raycastResults)
	        {
	            if(result.gameObject == selectedGameObject)
	                return false;
	        }
	        
	        return true;
	    }
	}
}

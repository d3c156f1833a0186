/*
 * Rejects a touch when ignoreRaycaster's raycast hits anything outside the ignored layers. It
 * accepts the touch when no raycaster is set or when no hits remain after filtering.
 */
namespace Belsavel.InputHandling
{
	using Belsavel.Core;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;

	public class GraphicRaycasterTouchValidator : TouchValidator
	{
	    public GraphicRaycaster ignoreRaycaster;
	    [SerializeField]
	    LayerMask _layersToIgnore;
	    bool FilterOutIgnoreRaycast(RaycastResult result)
	    {
	        // Returns true for hits whose layer ContainsIndex finds in _layersToIgnore, so
	        // RemoveAll drops them and they never block a touch.
	        return _layersToIgnore.ContainsIndex(result.gameObject.layer);
	    }

	    public override bool IsTouchValid(Vector2 point)
	    {
	        if(ignoreRaycaster == null)
	            return true;

	        PointerEventData eventData = new PointerEventData(EventSystem.current);
	        eventData.position = point;
	        List<RaycastResult> results = new List<RaycastResult>();
	        ignoreRaycaster.Raycast(eventData, results);
	        results.RemoveAll(FilterOutIgnoreRaycast);
	        if(results.Count > 0)
	            return false;
	        
	        return true;
	    }
	}
}

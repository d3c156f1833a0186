namespace Belsavel.InputHandling
{
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;
	
	/// <summary>
	/// Graphic raycaster that passes its hits through the shared result filter.
	/// </summary>
	public class FilteredGraphicRaycaster : GraphicRaycaster
	{		
        /// <summary>
        /// Perform the raycast and filter the results with the raycast filter.
        /// </summary>
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            base.Raycast(eventData, resultAppendList);
			Singleton<RaycastResultFilter>.Instance.FilterRaycastResults(resultAppendList);
        }
	}
}

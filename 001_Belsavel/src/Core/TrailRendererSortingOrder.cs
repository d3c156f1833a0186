/*
 * Applies a sorting layer name and order to the required TrailRenderer at Start. An empty name or
 * an order of 0 leaves the renderer's existing value in place.
 */
using UnityEngine;

namespace Belsavel.Core 
{
    [RequireComponent(typeof(TrailRenderer))]
    public class TrailRendererSortingOrder : MonoBehaviour 
	{
    	public string sortingLayerName;
	    public int sortingOrderInLayer = 0;
	
	// Use this for initialization
		void Start () {
			TrailRenderer trailRender = this.GetComponent<TrailRenderer>();
			
			if (!string.IsNullOrEmpty(sortingLayerName)) 
			{
				trailRender.sortingLayerName = sortingLayerName;
			}
			
			if (sortingOrderInLayer != 0) 
			{
				trailRender.sortingOrder = sortingOrderInLayer;
			}
			
		}
	
	}
}

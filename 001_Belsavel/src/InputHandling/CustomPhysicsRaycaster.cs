namespace Belsavel.InputHandling
{
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.EventSystems;
	
	/// <summary>
	/// Physics raycaster that reorders hits so layers named earlier in the inspector list come
	/// first, whatever their real distance.
	/// </summary>
	public class CustomPhysicsRaycaster : PhysicsRaycaster
	{
		[SerializeField]
		private string[] _layerPriorities;

		private Dictionary<int, int> _layerToPriorityDictionary;
		private List<List<RaycastResult>> _bucketPrioritySortedList;
		
		/// <summary>
		/// We need to score the hits by layer and render them in descending order of priority
		/// </summary>
		protected override void Awake()
		{
			_layerToPriorityDictionary = new Dictionary<int, int>();
			_bucketPrioritySortedList = new List<List<RaycastResult>>();

			if(_layerPriorities == null) return;
			

			for(int i = 0; i < _layerPriorities.Length; ++i)
			{
				// Priority is the index in the list, so the first name wins. A repeated layer name
				// throws on Add.
				_layerToPriorityDictionary.Add(LayerMask.NameToLayer(_layerPriorities[i]), i);
				_bucketPrioritySortedList.Add(new List<RaycastResult>());
			}
			
			// add a bucket for non-priority entities
			_bucketPrioritySortedList.Add(new List<RaycastResult>());	
		}
		
		/// <summary>
		/// We cull hits by scoring the hits by layer priority, clearing the old list, and
		/// then adding them in order
		/// </summary>
		public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
		{
			base.Raycast(eventData, resultAppendList);
			// Filtering runs before bucketing, so filtered-out hits never take a rank.
			Singleton<RaycastResultFilter>.Instance.FilterRaycastResults(resultAppendList);
			
			// With no priorities configured, the filtered results keep the base raycaster's order.
			if(_layerPriorities == null || _layerPriorities.Length == 0) return;

			// Bucket results
			int lowestPriorityIndex = _bucketPrioritySortedList.Count -1;
			int priorityIndex;
			int i;
			
			for(i = 0; i < _bucketPrioritySortedList.Count; ++i)
				_bucketPrioritySortedList[i].Clear();
			
			for(i = 0; i < resultAppendList.Count; ++i)
			{
				RaycastResult result = resultAppendList[i];
				
				// A hit whose layer is not in the priority list falls through to the last bucket.
				if(!_layerToPriorityDictionary.TryGetValue(result.gameObject.layer, out priorityIndex))
				{
					// Doesn't have priority, place it in bucket at end
					priorityIndex = lowestPriorityIndex;
				}
				
				_bucketPrioritySortedList[priorityIndex].Add(result);
			}
			
			// Sort results
			resultAppendList.Clear();

			// Distances are rewritten as ranks 0, 1, 2… so later sorting by distance keeps bucket
			// order. Hits in one bucket keep their original relative order.
			int distance = 0;
			for(int b = 0; b < _bucketPrioritySortedList.Count; ++b)
			{
				List<RaycastResult> bucket = _bucketPrioritySortedList[b];
				for(int r = 0; r < bucket.Count; ++r)
				{
					RaycastResult result = bucket[r];
					result.distance = distance;
					resultAppendList.Add(result);
					distance++;
				}
			}
		}
	}
}

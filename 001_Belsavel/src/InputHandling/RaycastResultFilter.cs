/*
 * Filters event-system raycast hits in place according to filterMode, using an object black list,
 * an object white list and a layer white list. The custom physics and filtered graphic raycasters
 * call FilterRaycastResults right after their own raycast. Mode and lists are reset to NORMAL and
 * empty on Awake, on each level load and on destroy, so a filter set up for one level must be set
 * again after a load.
 */
namespace Belsavel.InputHandling {
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.EventSystems;
	
	public class RaycastResultFilter : Singleton<RaycastResultFilter>
	{
		[SerializeField]
		private HashSet<GameObject> _whiteList = new HashSet<GameObject>();
		
		[SerializeField]
		private HashSet<GameObject> _blackList = new HashSet<GameObject>();
		
		/// <summary>
		/// Entries are matched against the hit object's layer index converted to a LayerMask. An
		/// entry therefore matches only when its value equals that index, for example 8 for layer
		/// 8, not the bit mask 256.
		/// </summary>
		[SerializeField]
		private HashSet<LayerMask> _layerWhiteList = new HashSet<LayerMask>();
		
		public FilterMode filterMode;
		
		/// <summary>
		/// Scratch list reused by each filtering pass before the kept hits are copied back into the
		/// caller's list in their original order.
		/// </summary>
		private List<RaycastResult> _cachedResultList = new List<RaycastResult>();
		
		private void Awake()
		{
			Reset();
		}
		
		private void OnLevelWasLoaded(int level)
		{
			Reset();
		}
		
		protected override void OnDestroy()
		{
			Reset();
		}
		
		private void Reset()
		{
			filterMode = FilterMode.NORMAL;
			ClearWhiteList();
			ClearBlackList();
			ClearLayerWhiteList();
		}

		/// <summary>
		/// Returns false when the object is already listed, as HashSet.Add does; the Remove methods
		/// likewise return false when the item is absent.
		/// </summary>
		public bool AddToWhiteList(GameObject gameObject)
		{
		 	return _whiteList.Add(gameObject);
		}

		public bool RemoveFromWhiteList(GameObject gameObject)
		{
		 	return _whiteList.Remove(gameObject);
		}
		
		public void ClearWhiteList()
		{
		 	_whiteList.Clear();
		}
		
		public bool AddToBlackList(GameObject gameObject)
		{
		 	return _blackList.Add(gameObject);
		}

		public bool RemoveFromBlackList(GameObject gameObject)
		{
		 	return _blackList.Remove(gameObject);
		}
		
		public void ClearBlackList()
		{
		 	_blackList.Clear();
		}

		public bool AddToLayerWhiteList(LayerMask layer)
		{
		 	return _layerWhiteList.Add(layer);
		}

		public bool RemoveFromLayerWhiteList(LayerMask layer)
		{
		 	return _layerWhiteList.Remove(layer);
		}
		
		public void ClearLayerWhiteList()
		{
		 	_layerWhiteList.Clear();
		}
		
        public void FilterRaycastResults(List<RaycastResult> raycastResults)
        {	
			switch (filterMode) 
			{
				case FilterMode.NORMAL:
				{
					break;
				}
					
				case FilterMode.ALL_BUT_BLACK_LISTED:
				{
					// An empty black list leaves the hits untouched.
					if(_blackList.Count == 0)
					{
						break;
					}
					
					_cachedResultList.Clear();
					for(int i = 0; i < raycastResults.Count; ++i)
					{
						RaycastResult result = raycastResults[i];

						if(!_blackList.Contains(result.gameObject))
						{
							_cachedResultList.Add(result);
						}
					}
					
					raycastResults.Clear();
					raycastResults.AddRange(_cachedResultList);
					
					break;
				}
				
				case FilterMode.NONE_BUT_WHITE_LISTED:
				{
					// Unlike the black list case, an empty white list removes every hit, so
					// nothing under the pointer receives events.
					if(_whiteList.Count == 0)
					{
						raycastResults.Clear();
						break;
					}
					
					_cachedResultList.Clear();
					for(int i = 0; i < raycastResults.Count; ++i)
					{
						RaycastResult result = raycastResults[i];

						if(_whiteList.Contains(result.gameObject))
						{
							_cachedResultList.Add(result);
						}
					}
					
					raycastResults.Clear();
					raycastResults.AddRange(_cachedResultList);
					
					break;
				}
					
				case FilterMode.NONE_BUT_WHITE_LISTED_LAYER:
				{
					// An empty layer white list likewise removes every hit.
					if(_layerWhiteList.Count == 0)
					{
						raycastResults.Clear();
						break;
					}
					
					_cachedResultList.Clear();
					for(int i = 0; i < raycastResults.Count; ++i)
					{
						RaycastResult result = raycastResults[i];

						if(_layerWhiteList.Contains(result.gameObject.layer))
						{
							_cachedResultList.Add(result);
						}
					}
					
					raycastResults.Clear();
					raycastResults.AddRange(_cachedResultList);
					
					break;
				}
			}
        }
	
		public enum FilterMode
		{
			NORMAL,
			ALL_BUT_BLACK_LISTED,
			NONE_BUT_WHITE_LISTED,
			NONE_BUT_WHITE_LISTED_LAYER
		}
	}
}

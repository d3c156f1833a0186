/*
 * Game context model that keeps limited-time spaces keyed by id, rebuilds them from the server
 * message on each update, and lets callers enumerate or look them up.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.LimitedTimeSpaces
{

	/// <summary>
	/// A list of LimitedTimeSpaces
	/// </summary>
	[Serializable]
	public class LimitedTimeSpaceList : GameContextModel<LimitedTimeSpaceListMessage>, IEnumerable<LimitedTimeSpace>
	{
		[SerializeField] private Dictionary<int, LimitedTimeSpace> _spaceMap = new Dictionary<int, LimitedTimeSpace>();
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();			
		}
		
		/// <summary>
		/// An unknown id returns null instead of throwing.
		/// </summary>
		public LimitedTimeSpace GetSpaceById(int id)
		{
			return _spaceMap.GetValueOrDefault(id);
		}
		
		protected override void HandleDataUpdated (LimitedTimeSpaceListMessage data)
		{
			// Cleared first, so spaces dropped by the server disappear and a null message leaves
			// no stale entries.
			_spaceMap.Clear();
			
			if(data == null || data.values == null) {
				return;
			}
			
			for(int i = 0; i < data.values.Length; i ++)
			{
				LimitedTimeSpace space = new LimitedTimeSpace( data.values[i] );
				// Add throws if the server list repeats an id.
				_spaceMap.Add(space.Id, space);
			}
		}

		/// <summary>
		/// Yields spaces in dictionary order, not sorted by id or start time.
		/// </summary>
		public IEnumerator<LimitedTimeSpace> GetEnumerator()
		{
			foreach (KeyValuePair<int, LimitedTimeSpace> kv in _spaceMap)
			{
				yield return kv.Value;
			}
		}

	}
}

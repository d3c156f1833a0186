/*
 * Null-object event list that the factory hands out while no real list is set; its lookup and both
 * enumerator methods return null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.LimitedTimeEvents
{
	public class NullLimitedTimeEventList : ILimitedTimeEventList
	{
		IEnumerator IEnumerable.GetEnumerator()
		{
			AssertListNotSet();
			return null;
		}
		
		public ILimitedTimeEvent GetEventById(int eventId)
		{
			AssertListNotSet();
			return null;
		}
		
		public IEnumerator<ILimitedTimeEvent> GetEnumerator()
		{
			AssertListNotSet();
			return null;
		}
		
		private void AssertListNotSet()
		{
		}
	}
}

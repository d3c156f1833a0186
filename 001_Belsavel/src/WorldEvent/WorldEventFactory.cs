/*
 * Holds a settable world event model and falls back to one lazily created WorldEventModel.
 */
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.WorldEvent
{
	public class WorldEventFactory {
		private static IWorldEventModel _worldEvent;
		private static IWorldEventModel _defaultWorldEvent;

		public static IWorldEventModel GetWorldEvent()
		{
			if(_worldEvent == null)
			{
				_worldEvent = GetDefaultWorldEvent();
			}
			return _worldEvent;
		}

		private static IWorldEventModel GetDefaultWorldEvent()
		{
			if(_defaultWorldEvent == null){
				_defaultWorldEvent = new WorldEventModel();
			}
			return _defaultWorldEvent;
		}

		/// <summary>
		/// Setting null makes the next GetWorldEvent return the default model.
		/// </summary>
		public static void SetWorldEvent(IWorldEventModel worldEvent)
		{
			_worldEvent = worldEvent;
		}

	}
}

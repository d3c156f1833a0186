/*
 * Keeps a lookup of repair order sets keyed by repairable item id. The lookup is rebuilt from
 * scratch each time a list message reaches HandleDataUpdated, and LoadById and GetAllOrderSets
 * read from it.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class AppRepairOrderSetList : GameContextModel<AppRepairOrderSetEntityListMessage,AppRepairOrderSetList>
	{
		Dictionary<int,AppRepairOrderSetEntity> _repairOrderMap = new Dictionary<int, AppRepairOrderSetEntity>();
		

		public AppRepairOrderSetList ()
		{

		}

		public Dictionary<int,AppRepairOrderSetEntity> GetAllOrderSets()
		{
			return _repairOrderMap;

		}
		
		public AppRepairOrderSetEntity LoadById(int itemId)
		{
			if (_repairOrderMap.ContainsKey(itemId))
			{
				return _repairOrderMap[itemId];
			}
			
			return null;
		}

		protected override void HandleDataUpdated(AppRepairOrderSetEntityListMessage data)
		{ 
			// Clearing first means a null message or null values leaves the map empty rather than
			// holding stale entries.
			_repairOrderMap.Clear();
			
			if (data == null || data.values == null)
			{
				return;
			}
			
			
			for(int i = 0; i < data.values.Length;i++)
			{
				AppRepairOrderSetEntityMessage msg = data.values[i];
				int key = msg.repairableItemId;
				
				// Uses indexer assignment rather than Add, so a later entry with the same
				// repairableItemId replaces the earlier one instead of throwing.
				_repairOrderMap[key] = new AppRepairOrderSetEntity(msg);
			}


		}
	}
}

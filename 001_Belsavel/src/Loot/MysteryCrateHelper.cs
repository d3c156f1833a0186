/*
 * Counts how many mystery crates an item can drop. It builds a MysteryCrateFakeChangeEvent for the
 * item, named as an order-completion event, and checks it against the loot table. Each loot entry
 * listed under that event name is counted if it accepts the event at the current time, has the
 * MysteryCrate handler type, and has at least one loot key the loot manager still treats as valid.
 * Results are cached per item id, and Initialize hooks a game-context update handler that clears
 * the whole cache.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Loot;
using GameContext = Belsavel.Core.GameContext;

namespace Belsavel.Loot
{
	public class MysteryCrateFakeChangeEvent : IItemIdLootConditionChangeEvent, ILootDropChangeEvent
	{
		private int _itemId;

		public MysteryCrateFakeChangeEvent(int itemId)
		{
			_itemId = itemId;
		}

		public int ItemId { get { return _itemId; } }
		public int SecondaryItemId { get { return 0; } }

		public string LootHashPrefix() { return "STORM8ISTHEBEST"; }

		public string EventName() { return "OrderManagerCompleteOrderChangeEventMessage"; } 

		public UnityEngine.Vector3 DropPosition() { return UnityEngine.Vector3.zero; }
	}
}

namespace Belsavel.Game
{
	public static class MysteryCrateHelper
	{
		static string kMysteryCrateHandleType = "MysteryCrate";
		
		static readonly Dictionary<int, int> kItemIdToCrateCount = new Dictionary<int, int>();
		public static void Initialize()
		{
			// Removing before adding keeps a repeated Initialize from registering the handler
			// twice.
			GameContext.GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
			GameContext.GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
		}

		public static void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			kItemIdToCrateCount.Clear();
		}

		public static int NumMysteryCratesById(int itemId)
		{
			if (kItemIdToCrateCount.ContainsKey(itemId))
			{
				return kItemIdToCrateCount[itemId];
			}

			MysteryCrateFakeChangeEvent mysteryCrateFakeChangeEvent =
				new MysteryCrateFakeChangeEvent(itemId);
			string eventName = mysteryCrateFakeChangeEvent.EventName();

			IItemLootList itemLootList = ItemLootListFactory.GetItemLootList();
			List<IItemLoot> itemLootWithName = itemLootList.LoadByChangeEventName(eventName);
			long now = TimeUtils.Now;

			int crateCount = 0;
			for (int i = 0; i < itemLootWithName.Count; ++i)
			{
				var itemLoot = itemLootWithName[i] as AppItemLoot;
				if (itemLoot.VerifyChangeEvent(mysteryCrateFakeChangeEvent, now)
					&& itemLoot.HandlerType == kMysteryCrateHandleType)
				{
					string[] lootEntryKeys = itemLoot.LootEntryKeys;
					bool lootIsValid = false;
					for (int j = 0; j < lootEntryKeys.Length; ++j)
					{
						if (LootManager.Instance.IsLootEntryKeyValid(lootEntryKeys[j]))
						{
							lootIsValid = true;
							break;
						}
					}
					
					if (lootIsValid)
					{
						crateCount++;
					}
				}
			}
			// A count of 0 is cached too, so items with no crates are not scanned again until the
			// game context updates.
			kItemIdToCrateCount[itemId] = crateCount;
			return crateCount;
		}
	}
}

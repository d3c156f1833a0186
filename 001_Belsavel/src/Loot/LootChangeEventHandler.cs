using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.Loot
{
    /// <summary>
    /// LootChangeEventHandler wraps a loot drop change event into a LootChangeEventMessage
    /// before it is submitted. The wrapped event gets returned back to the change controller.
    /// 
    /// It also selects appropriate loot drops by collecting the item loot entries valid for
    /// the change event and asking the loot manager to select loot for them. The resulting
    /// loot drop IDs are passed on in the LootChangeEventMessage.
    /// 
    /// LootChangeEventHandler is also in charge of telling the LootManager to invoke rewards for
    /// the selected loot drops once the change event has been submitted.
    /// </summary>
    public class LootChangeEventHandler : MonoBehaviour, IChangeEventPreCommitHook, IChangeEventPostCommitHook
    {
        /// <summary>
        /// Maps an event version to the drops picked before submit so they can be rewarded after;
        /// each entry is removed once rewarded.
        /// </summary>
        private Dictionary<uint, LootDropRewardInfo> _changeEventVersionToLootDropRewardInfoMap = new Dictionary<uint, LootDropRewardInfo>();

        public void Start()
        {
            // Adds to both hooks on every Start, so a second instance would process events twice.
            ChangeEventController.Instance.preSubmitHooks.Add(this);
            ChangeEventController.Instance.postSubmitHooks.Add(this);
        }

        public IChangeEvent EditChangeEventBeforeSubmit(IChangeEvent eventMessage, uint eventVersion)
        {
            if (!(eventMessage is ILootDropChangeEvent))
            {
                return eventMessage;
            }

            ILootDropChangeEvent lootDropChangeEvent = eventMessage as ILootDropChangeEvent;
            // The event's own time is used for validity, not the current clock, so selection
            // matches the time the event records.
            List<ItemLootEntry> itemLootEntriesForChangeEvent = ItemLootEntriesForChangeEvent(lootDropChangeEvent, eventMessage.ChangeEventMessage.time);
            if (itemLootEntriesForChangeEvent.Count <= 0)
            {
                return eventMessage;
            }

            string lootHashPrefix = lootDropChangeEvent.LootHashPrefix();

            LootDropsForItemLoot lootDropsForItemLoot = new LootDropsForItemLoot();
            ILootManager lootManager = Registry<ILootManager>.Instance.NamedObject("ILootManager");
            // Fills lootDropsForItemLoot in place; the same object is later rewarded and turned
            // into drop ids.
            lootManager.SelectLootForItemLootEntries(itemLootEntriesForChangeEvent, lootHashPrefix, lootDropsForItemLoot, eventMessage.ChangeEventMessage.time);

            // Cache away loot drops to reward them after the submit.
            _changeEventVersionToLootDropRewardInfoMap[eventVersion] = new LootDropRewardInfo(lootDropsForItemLoot, lootDropChangeEvent);


            Dictionary<int, int> lootDropIds = lootManager.FindLootDropIdsForLootDrops(lootDropsForItemLoot, lootDropChangeEvent);

            // The original event travels wrapped inside the new message along with the chosen drop
            // ids.
            LootChangeEventMessage lootChangeEvent = new LootChangeEventMessage(eventMessage);
            lootChangeEvent.wrappedChangeEventMessage = new SelfDescribingProtobufMessage(eventMessage);
            lootChangeEvent.lootDropIds = new IntToIntDictionaryMessage(lootDropIds);

            return lootChangeEvent;
        }

        public void HandleActionsAfterSubmit(uint eventVersion)
        {
            ILootManager lootManager = Registry<ILootManager>.Instance.NamedObject("ILootManager");

            // Invoke rewards for loot drops.
            LootDropRewardInfo lootDropRewardInfo = null;
            // Versions with no entry, such as events without loot, are ignored.
            _changeEventVersionToLootDropRewardInfoMap.TryGetValue(eventVersion, out lootDropRewardInfo);
            if (lootDropRewardInfo != null)
            {
                lootManager.GiveRewardsForLootDrops(lootDropRewardInfo.LootDropsForItemLoot, lootDropRewardInfo.LootChangeEvent);
                _changeEventVersionToLootDropRewardInfoMap.Remove(eventVersion);
            }
        }

        private List<ItemLootEntry> ItemLootEntriesForChangeEvent(ILootDropChangeEvent lootChangeEvent, long now)
        {
            List<ItemLootEntry> entries = new List<ItemLootEntry>();

            string eventName = lootChangeEvent.EventName();

            // Loads all Item Loots for a given Change Event
            IItemLootList itemLootList = ItemLootListFactory.GetItemLootList();
            List<IItemLoot> itemLootsForChangeEvent = itemLootList.LoadByChangeEventName(eventName);
            for (int i = 0; i < itemLootsForChangeEvent.Count; i++)
            {
                IItemLoot itemLoot = itemLootsForChangeEvent[i];
                if (itemLoot.VerifyChangeEvent(lootChangeEvent, now))
                {
                    // Add the local fields
                    foreach (string itemLootEntryKey in itemLoot.LootEntryKeys)
                    {
                        entries.Add(new ItemLootEntry(itemLootEntryKey, itemLoot.Id));
                    }
                }
            }

            return entries;
        }

        private class LootDropRewardInfo
        {
            public LootDropRewardInfo(LootDropsForItemLoot lootDropsForItemLoot, ILootDropChangeEvent lootChangeEvent)
            {
                LootDropsForItemLoot = lootDropsForItemLoot;
                LootChangeEvent = lootChangeEvent;
            }

            public LootDropsForItemLoot LootDropsForItemLoot { get; set; }
            public ILootDropChangeEvent LootChangeEvent { get; set; }
        }
    }
}

/*
 * Wraps an item loot message and decides whether it applies to a loot drop change event.
 * IsItemLootValid checks the player's level range, the time window, any listed quests and an
 * optional world event. VerifyChangeEvent runs that check first, then compares item, craft and
 * craft-queue ids according to which condition interfaces the event implements. A limit of zero or
 * below, or an empty quest list, turns that constraint off.
 */
using UnityEngine;

using Belsavel.Core;
using Belsavel.Quests;
using Belsavel.WorldEvent;

namespace Belsavel.Loot
{
    public class ItemLoot : IItemLoot
    {
        ItemLootMessage _message;

        public ItemLoot(ItemLootMessage message)
        {
            _message = message;
        }

        public int ItemId
        {
            get
            {
                return _message.itemId;
            }
        }

        public int SecondaryItemId
        {
            get
            {
                return _message.secondaryItemId;
            }
        }

        public bool IsItemLootValid(long now)
        {
            // Player Level
            int currentPlayerLevel = UserInfo.Instance.Level;
            // Level bounds are inclusive, so with minLevel 5 and maxLevel 10 a level-10 player
            // passes and a level-11 player fails.
            if (_message.minLevel > 0 && currentPlayerLevel < _message.minLevel)
            {
                return false;
            }

            if (_message.maxLevel > 0 && currentPlayerLevel > _message.maxLevel)
            {
                return false;
            }
      
            // Time constraints
            if (_message.startTime > 0 && now < _message.startTime)
            {
                return false;
            }

            // Like the start check, this is inclusive, so now equal to endTime still passes.
            if (_message.endTime > 0 && now > _message.endTime)
            {
                return false;
            }

            // QuestID
            if (_message.activeQuestIds != null && _message.activeQuestIds.Length > 0)
            {
                // Any single listed quest being active is enough.
                bool questActive = false;
                foreach (int questId in _message.activeQuestIds)
                {
                    if (QuestManager.Instance.IsActiveQuest(questId))
                    {
                        questActive = true;
                        break;
                    }
                }

                if (!questActive)
                {
                    return false;
                }
            }

            // WorldEventID
            if (_message.activeWorldEventId > 0 && !WorldEventManagerFactory.GetWorldEventManager().IsWorldEventActive(_message.activeWorldEventId))
            {
                return false;
            }

            return true;
        }

        public bool VerifyChangeEvent(ILootDropChangeEvent changeEvent, long now)
        {
            if (!IsItemLootValid(now))
            {
                return false;
            }

            // An event may implement several of these interfaces; each one it implements is
            // checked in turn, and all must pass.
            if (changeEvent is IItemIdLootConditionChangeEvent)
            {
                // Unlike the other checks, this one requires a positive ItemId equal to the
                // event's; SecondaryItemId is only compared when positive, so ItemId 7 with
                // secondary 0 accepts any event whose ItemId is 7.
                IItemIdLootConditionChangeEvent itemIdChangeEvent = changeEvent as IItemIdLootConditionChangeEvent;

                // Item/Plot ID
                if (ItemId <= 0 || itemIdChangeEvent.ItemId != ItemId)
                {
                    return false;
                }

                // Secondary ID
                if (SecondaryItemId > 0 && itemIdChangeEvent.SecondaryItemId != SecondaryItemId)
                {
                    return false;
                }
            }

            if (changeEvent is ICraftIdLootConditionChangeEvent)
            {
                // Craft events are matched on SecondaryItemId against CraftId, and ItemId is not
                // consulted here.
                ICraftIdLootConditionChangeEvent craftIdChangeEvent = changeEvent as ICraftIdLootConditionChangeEvent;

                // Craft ID
                if (SecondaryItemId > 0 && craftIdChangeEvent.CraftId != SecondaryItemId)
                {
                    return false;
                }
            }

            if (changeEvent is IGlobalCraftQueueIdLootConditionChangeEvent)
            {
                // A non-positive ItemId accepts any queue id.
                IGlobalCraftQueueIdLootConditionChangeEvent globalCraftQueueIdEvent = changeEvent as IGlobalCraftQueueIdLootConditionChangeEvent;

                // Global Craft Queue ID
                if (ItemId > 0 && globalCraftQueueIdEvent.GlobalCraftQueueId != ItemId)
                {
                    return false;
                }
            }

            // Events that implement none of the condition interfaces pass whenever the loot itself
            // is valid.
            return true;
        }

        public string[] LootEntryKeys
        {
            get
            {
                return _message.lootEntryKeys;
            }
        }

        public int Id
        {
            get
            {
                return _message.id;
            }
        }
    }
}

/*
 * Wraps one item-loot message and decides two things: whether a loot-drop change event meets its
 * conditions, and which handler type delivers its rewards. VerifyChangeEvent first checks the
 * shared loot's validity at the given time. It then applies one block of filters for each event
 * interface the event implements, so an event that implements several must pass all of them. In
 * every filter, a configured value of zero or below means no restriction. The shared ItemLoot is
 * built from the message on first use and reused for the life of the wrapper.
 */
using System;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Loot;

namespace Belsavel.Game
{
    public class AppItemLoot : IItemLoot
    {
        /// <summary>
        /// Handler type names are built as namespace prefix + handlerType + this suffix.
        /// </summary>
        const string kLootDropHandlerSuffix = "LootDropHandler";
        const string kSharedHandlerClassPrefix = "Belsavel.Loot.";
        const string kAppHandlerClassPrefix = "Belsavel.Game.";

        /// <summary>
        /// Set once by the constructor; every property reads through it.
        /// </summary>
        AppItemLootMessage _message;

        public AppItemLoot(AppItemLootMessage message)
        {
            _message = message;
        }

        /// <summary>
        /// Built lazily, so wrappers used only for Handler or HandlerType never construct it.
        /// </summary>
        ItemLoot _sharedItemLoot = null;
        ItemLoot SharedItemLoot
        {
            get
            {
                if (_sharedItemLoot == null)
                {
                    _sharedItemLoot = new ItemLoot(_message.SharedItemLoot);
                }
                return _sharedItemLoot;
            }
        }

        /// <summary>
        /// Resolved by name on every read. For example, handlerType "Silent" gives
        /// "Belsavel.Game.SilentLootDropHandler", and if that is not found it falls back to
        /// "Belsavel.Loot.SilentLootDropHandler". Type.GetType with a name that is not
        /// assembly-qualified searches only the calling assembly and mscorlib, and returns null if
        /// nothing matches.
        /// </summary>
        public Type Handler
        {
            get
            {
                Type handlerClass = Type.GetType(kAppHandlerClassPrefix + _message.handlerType + kLootDropHandlerSuffix);

                // Non-Star City handlers are applications of the Framework LootDropHandler class
                if (handlerClass == null)
                {
                    handlerClass = Type.GetType(kSharedHandlerClassPrefix + _message.handlerType + kLootDropHandlerSuffix);
                }
                return handlerClass;
            }
        }

        public string HandlerType
        {
            get
            {
                return _message.handlerType;
            }
        }

        /// <summary>
        /// Returns false at the first failed condition and true otherwise, including for event
        /// types that no block recognizes. Example: with itemCategory 4 and itemSubcategory 0, an
        /// item event for an item in category 4 passes the category check and skips the subcategory
        /// check.
        /// </summary>
        public bool VerifyChangeEvent(ILootDropChangeEvent changeEvent, long now)
        {
            if (!SharedItemLoot.IsItemLootValid(now))
            {
                return false;
            }

            if (changeEvent is IItemIdLootConditionChangeEvent)
            {
                IItemIdLootConditionChangeEvent itemIdLootConditionChangeEvent = (changeEvent as IItemIdLootConditionChangeEvent);

                // The event's item id is resolved to an item, and an item reporting itself invalid
                // rejects the event before any category check.
                var item = ItemFactory.LoadById<Items.IAppItem>(itemIdLootConditionChangeEvent.ItemId);
                if (!item.IsValid())
                {
                    return false;
                }

                if (_message.itemCategory > 0 && item.Category != _message.itemCategory)
                {
                    return false;
                }

                if (_message.itemSubcategory > 0 && item.SubCategory != _message.itemSubcategory)
                {
                    return false;
                }

                // ItemId and SecondaryItemId from the shared loot pin the event to an exact item
                // pair; a zero leaves that side open.
                if (SharedItemLoot.ItemId > 0 && itemIdLootConditionChangeEvent.ItemId != SharedItemLoot.ItemId)
                {
                    return false;
                }

                if (SharedItemLoot.SecondaryItemId > 0 && itemIdLootConditionChangeEvent.SecondaryItemId != SharedItemLoot.SecondaryItemId)
                {
                    return false;
                }
            }

            if (changeEvent is IOrdersCompletedLootConditionChangeEvent)
            {
                IOrdersCompletedLootConditionChangeEvent orderBuildingLootConditionChangeEvent = (changeEvent as IOrdersCompletedLootConditionChangeEvent);
                // CompletedOrders must be an exact match - it shouldn't be treated like a quantity since it is unique for each event
                if (_message.completedOrderCount > 0 && orderBuildingLootConditionChangeEvent.CompletedOrders != _message.completedOrderCount)
                {
                    return false;
                }
            }

            // This check targets a concrete event class rather than an interface, and that event's
            // ShouldDiscard flag alone can veto the drop.
            if (changeEvent is OrderManagerCompleteOrderChangeEvent)
            {
                OrderManagerCompleteOrderChangeEvent orderManagerChangeEvent = (changeEvent as OrderManagerCompleteOrderChangeEvent);
                if (orderManagerChangeEvent.ShouldDiscard)
                {
                    return false;
                }
            }

            if (changeEvent is ICraftIdLootConditionChangeEvent)
            {
                ICraftIdLootConditionChangeEvent craftIdLootConditionChangeEvent = (changeEvent as ICraftIdLootConditionChangeEvent);
                // Craft events reuse SecondaryItemId as the required craft id.
                if (SharedItemLoot.SecondaryItemId > 0 && craftIdLootConditionChangeEvent.CraftId != SharedItemLoot.SecondaryItemId)
                {
                    return false;
                }
            }

            if (changeEvent is IGlobalCraftQueueIdLootConditionChangeEvent)
            {
                IGlobalCraftQueueIdLootConditionChangeEvent globalCraftQueueIdLootConditionChangeEvent = (changeEvent as IGlobalCraftQueueIdLootConditionChangeEvent);

                // Global craft queue events reuse ItemId as the required queue id. The queue is
                // then loaded so its base category and subcategory face the same filters as items.
                if (SharedItemLoot.ItemId > 0 && globalCraftQueueIdLootConditionChangeEvent.GlobalCraftQueueId != SharedItemLoot.ItemId)
                {
                    return false;
                }

                GlobalCraftQueue.IGlobalCraftQueueMessage gcq = GameContextModel<GlobalCraftQueue.GlobalCraftQueueDictionaryMessage, GlobalCraftQueue.GlobalCraftQueueList>.Instance.LoadById(globalCraftQueueIdLootConditionChangeEvent.GlobalCraftQueueId);

                // An unknown queue id rejects the event.
                if (gcq == null)
                {
                    return false;
                }

                if (_message.itemCategory > 0 && gcq.BaseGlobalCraftQueue.category != _message.itemCategory)
                {
                    return false;
                }

                if (_message.itemSubcategory > 0 && gcq.BaseGlobalCraftQueue.subcategory != _message.itemSubcategory)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Read straight from the message rather than through the lazily built SharedItemLoot.
        /// </summary>
        public string[] LootEntryKeys
        {
            get
            {
                return _message.SharedItemLoot.lootEntryKeys;
            }
        }

        public int Id
        {
            get
            {
                return SharedItemLoot.Id;
            }
        }
    }
}

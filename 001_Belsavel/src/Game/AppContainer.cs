/*
 * Builds ordered unlock-part lookups from protobuf messages, announces crafts unlocked by rising
 * mastery-star totals, and maps global craft queue ids to board cells. ContainerPartsSchedule
 * wraps each map entry in a ContainerPartsList, which turns the message's item list into
 * ItemQuantity objects, and answers a lookup with the highest threshold key not above the asked
 * key. AppCraftUnlockManager keeps the star total it last checked. A crafts context update, or the
 * first star change, sets that baseline; later increases present a dialog for each qualifying
 * craft in the newly crossed range and then advance it. AppCraftingUtils fills a static id-to-cell
 * cache by scanning every board cell on a miss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core.Protobuf;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Items;
using Belsavel;
using Belsavel.Crafting;
using Belsavel.Currency;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class ContainerPartsList
    {
        public ContainerPartsList (ContainerPartsListMessage message)
        {
            this._message = message;
            
            this.ItemQuantities = new List<ItemQuantity>();

            // A null items list leaves ItemQuantities empty rather than null, so callers can
            // iterate it without a null check.
            if (this._message.itemsList != null)
            {
                for (int i = 0; i < this._message.itemsList.Count; i++)
                {
                    this.ItemQuantities.Add(new ItemQuantity(this._message.itemsList[i]));
                }
            }
        }

        public List<Belsavel.Items.ItemQuantity> ItemQuantities { get; private set; }

        private ContainerPartsListMessage _message;
    }

    public class ContainerPartsSchedule
    {
        public ContainerPartsSchedule (ContainerPartsScheduleMessage message)
        {
            this._message = message;

            // Lookup treats this list as ascending by key; it is sorted by key after being filled
            // from the message's map enumeration.
            this._partsToUnlockSortedList = new List<KeyValuePair<int, ContainerPartsList>>();

            // A null message or null map leaves the list empty, so every lookup then returns a new
            // empty list.
            if (this._message != null && this._message.data != null)
            {
                foreach (KeyValuePair<int, ContainerPartsListMessage> pair in this._message.data)
                {
                    this._partsToUnlockSortedList.Add(new KeyValuePair<int, ContainerPartsList>(pair.Key, new ContainerPartsList(pair.Value)));                  
                }

                this._partsToUnlockSortedList.Sort((a, b) => a.Key.CompareTo(b.Key));
            }
        }

        /// <summary>
        /// Returns the items for the largest threshold key that is less than or equal to key,
        /// walking the sorted list and stopping at the first larger key. With keys 0, 3 and 6, key
        /// 5 gives the list at 3, key 6 gives the list at 6, and key -1 gives a fresh empty list
        /// because no threshold is reached. On a hit the stored ItemQuantities list itself is
        /// returned.
        /// </summary>
        public List<Belsavel.Items.ItemQuantity> GetItemsToUnlockSlotForKey(int key)
        {
            KeyValuePair<int, ContainerPartsList>? containerPartsListForLastThresholdKey = null;

            for (int i = 0; i < this._partsToUnlockSortedList.Count; i++)
            {
                KeyValuePair<int, ContainerPartsList> pair = this._partsToUnlockSortedList[i];

                if (pair.Key > key)
                {
                    break;
                }

                containerPartsListForLastThresholdKey = pair;
            }

            if (containerPartsListForLastThresholdKey.HasValue)
            {
                return containerPartsListForLastThresholdKey.Value.Value.ItemQuantities;
            }

            return new List<Belsavel.Items.ItemQuantity>();
        }

        private ContainerPartsScheduleMessage _message;
        private List<KeyValuePair<int, ContainerPartsList>> _partsToUnlockSortedList;
    }

    public class AppCraftUnlockManager : MonoBehaviour
    {
        /// <summary>
        /// -1 means no baseline has been taken yet; the first star change then only records a
        /// baseline and announces nothing.
        /// </summary>
        private int _masteryStarsAtLastThresholdsCheck = -1;

        private void Awake()
        {
            // These are static events, so OnDestroy must remove the same handlers or the events
            // keep a reference to this component after it is destroyed.
            AppUserStats.OnMasteryStarHistoricalTotalChanged += this.HandleOnHistoricalMasteryStarChanged;
            Belsavel.Core.GameContext.GameContextController.OnGameContextUpdated += this.HandleOnGameContextUpdated;
        }

        private void OnDestroy()
        {
            AppUserStats.OnMasteryStarHistoricalTotalChanged -= this.HandleOnHistoricalMasteryStarChanged;
            Belsavel.Core.GameContext.GameContextController.OnGameContextUpdated -= this.HandleOnGameContextUpdated;
        }

        private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            // Whenever the Crafts key changes, the baseline is reset from the crafts model, so the
            // next announcement range starts just above that value.
            if (updatedKeys.ContainsKey("Crafts"))
            {
                this._masteryStarsAtLastThresholdsCheck = Belsavel.Core.GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.GetHighestMasteryStarCraftUnlock();
            }
        }

        private void HandleOnHistoricalMasteryStarChanged()
        {
            if (this._masteryStarsAtLastThresholdsCheck == -1)
            {
                this._masteryStarsAtLastThresholdsCheck = Belsavel.Core.GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.GetHighestMasteryStarCraftUnlock();
                return;
            }

            int currentMasteryStars = Belsavel.Core.GameContextModel<Belsavel.UserStat.SharedUserStatDictionaryMessage, AppUserStats>.Instance.MasteryStarHistoricalTotal;

            // Only an increase triggers notifications; an equal or lower total leaves the baseline
            // unchanged.
            if (currentMasteryStars > this._masteryStarsAtLastThresholdsCheck)
            {
                this.NotifyUnlockedCraftsForMasteryStars(currentMasteryStars);
            }
        }

        private void NotifyUnlockedCraftsForMasteryStars(int masteryStars)
        {
            // The range starts one above the baseline and ends at the new total. For example,
            // baseline 10 and total 14 asks for 11 through 14, so the star count already checked
            // is not covered again.
            HashSet<AppCraftMessage> craftMessages = Belsavel.Core.GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.GetCraftsUnlockedForMasteryStarsInRange(this._masteryStarsAtLastThresholdsCheck + 1, masteryStars);

            var enumerator = craftMessages.GetEnumerator();
            while (enumerator.MoveNext())
            {
                AppCraftMessage craftMessage = enumerator.Current;

                // Base goods, tutorial crafts and crafts whose required city hall level is 0 are
                // skipped; each remaining craft gets a background unlock dialog.
                if (craftMessage.GetProductItem().IsBaseGoods)
                {
                    continue;
                }

                if (craftMessage.isTutorial)
                {
                    continue;
                }

                if (craftMessage.requiredCityHallLevel == 0)
                {
                    continue;
                }

                CraftUnlockedViewController.Present(
                    new CraftUnlockedViewController(enumerator.Current.BaseCraft.craftId),
                    ViewPresentation.Background
                );
            }

            // The baseline is advanced after the loop, so the next increase only covers stars
            // above this total.
            this._masteryStarsAtLastThresholdsCheck = masteryStars;
        }
    }

    public static class AppCraftingUtils
    {
        /// <summary>
        /// Returns the id of the cell holding an entity with this global craft queue id, or 0 when
        /// none is found. A cache hit returns at once without checking the board. A miss rescans
        /// every registered cell, records each entity with a positive queue id, and then retries
        /// the cache. Every registered cell must be an AppCell for the cast below.
        /// </summary>
        public static ulong GetCellIdForGlobalCraftQueueId(int globalCraftQueueId)
        {
            ulong cellId = 0;
            if (_globalCraftQueueIdToCellIdMap.TryGetValue(globalCraftQueueId, out cellId))
            {
                return cellId;
            }

            IEnumerator<Cell> cellEnumerator = CellRegistry.Instance.Cells.GetEnumerator();

            while (cellEnumerator.MoveNext())
            {
                AppCell cell = (AppCell)cellEnumerator.Current;
                EntityMessage[] entities = cell.Item.ItemInfo.Entities;
                for (int j = 0; j < entities.Length; j++)
                {
                    AppEntityMessage appEntity = Belsavel.Core.GameContextModel<EntityDictionaryMessage, AppEntityList>.Instance.LoadById(entities[j].entityId);
                    // Queue ids of 0 or less are never cached.
                    if (appEntity.globalCraftQueueId > 0)
                    {
                        _globalCraftQueueIdToCellIdMap[appEntity.globalCraftQueueId] = cell.CellId;
                    }
                }
            }

            // If the scan still found nothing, TryGetValue sets cellId to 0, and that is what is
            // returned.
            _globalCraftQueueIdToCellIdMap.TryGetValue(globalCraftQueueId, out cellId);

            return cellId;
        }

        private static Dictionary<int, ulong> _globalCraftQueueIdToCellIdMap = new Dictionary<int, ulong>();
    }
}

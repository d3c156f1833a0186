/*
 * Extends the global craft queue manager with game rules. A craft unlocks once the player's level,
 * historical mastery star total and city hall level all reach its thresholds; a queue slot needs a
 * city hall level; and only unlocked crafts can be enqueued. Initialize hooks TryUnlockCrafts to
 * mastery star changes and builds a notification generator that reads GetScheduledNotification,
 * and Dispose undoes both, so the two calls must be paired. Storing a product also lowers the
 * displayed free storage for that product's storage type.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game.Items;
using Belsavel.OrderEntityComponentSystem;
using Belsavel.UserStat;
using System.Collections.Generic;
using Belsavel.Crafting;
using Belsavel.GlobalCraftQueue;

namespace Belsavel.Game
{
    public class AppGlobalCraftQueueManager : GlobalCraftQueueManager, IAppNotificationDataSource
    {
        AppLocalNotificationGenerator _notifGenerator;

        public override void Initialize()
        {
            base.Initialize();
            // Runs the unlock pass again whenever the historical mastery star total changes,
            // because that total is one of the unlock thresholds.
            AppUserStats.OnMasteryStarHistoricalTotalChanged += TryUnlockCrafts;
            _notifGenerator = AppLocalNotificationGeneratorFactory.CreateGenerator(this);
        }

        public override void Dispose()
        {
            if (_notifGenerator != null)
            {
                _notifGenerator.Dispose();
            }

            // Unsubscribing stops the static event from calling into this manager after it is
            // disposed.
            AppUserStats.OnMasteryStarHistoricalTotalChanged -= TryUnlockCrafts;
            base.Dispose();
        }

        protected override void HandleGlobalCraftStored(int craftQueueId, int craftId, CraftProductMessage productMessage)
        {
            base.HandleGlobalCraftStored(craftQueueId, craftId, productMessage);

            // Deduct available storage
            int toStorageType = BoardStorageManager.Instance.GetStorageTypeForItem(productMessage.itemId);
            string displayKey = AppDisplayValueManager.GetKeyForStorageType(toStorageType);
            // The stored quantity is subtracted from the display value for the item's storage
            // kind, so storing 5 units lowers it by 5.
            DisplayValueManager.AdjustDisplayValue(displayKey, -productMessage.quantity);
        }

        public void TryUnlockCrafts()
        {
            int userCityHallLevel = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
            int masteryStarHistoricalTotal = GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.MasteryStarHistoricalTotal;
            HashSet<int> categorySet = new HashSet<int>();
            // A snapshot of unlocked keys taken before the loop. Crafts unlocked during this pass
            // are not added to it.
            HashSet<string> unlockedItemIds = new HashSet<string>(GameContextModel<IUserInfoMessage, UserInfo>.Instance.UnlockedItemIds);


            foreach (AppCraftMessage craft in AppCraftList.Instance.Crafts)
            {
                // A craft unlocks only when all three thresholds are met and its key is not
                // already unlocked, so repeat calls leave earlier unlocks alone. For example, a
                // craft with minLevel 10 stays locked at level 9 whatever the star and city hall
                // counts are.
                if (GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level >= craft.BaseCraft.minLevel &&
                    masteryStarHistoricalTotal >= craft.requiredMasteryStars &&
                    userCityHallLevel >= craft.requiredCityHallLevel &&
                    !unlockedItemIds.Contains(craft.BaseCraft.GetCraftKey()))
                {
                    
                    GameContextModel<IUserInfoMessage, UserInfo>.Instance.UnlockItem(craft.BaseCraft.GetCraftKey());

                    // Only positive subcategories are collected, and the set removes duplicates
                    // when several crafts from one subcategory unlock together.
                    int subCategory = craft.GetSubcategory();
                    if (subCategory > 0)
                    {
                        categorySet.Add(subCategory);
                    }
                }
            }

            // Buffered orders are reset only for subcategories that gained a craft, and not at all
            // when nothing unlocked.
            if (categorySet.Count > 0)
            {
                List<int> reresolveFilterCategory = new List<int>(categorySet);
                S8SystemManager<AppOrderManager>.Instance.RequestResetBufferedOrders(reresolveFilterCategory);
            }
        }

        public override bool CanUnlockNextSlot(int craftQueueId)
        {
            // The base rules are checked first; the city hall requirement can only narrow them
            // further.
            if (!base.CanUnlockNextSlot(craftQueueId))
            {
                return false;
            }

            // The required city hall level comes from the queue's definition. A player at level 3
            // cannot unlock a slot on a queue that needs level 4.
            AppGlobalCraftQueueMessage globalQueue = AppGlobalCraftQueueList.Instance.LoadById(craftQueueId);

            // check requirements
            if (GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel < globalQueue.requiredCityHallLevel)
            {
                return false;
            }

            return true;
        }

        public override bool CanEnqueueGlobalCraft(int craftQueueId, int craftId, long now)
        {
            if (!base.CanEnqueueGlobalCraft(craftQueueId, craftId, now))
            {
                return false;
            }

            AppCraftMessage craft = AppCraftList.Instance.LoadById(craftId);

            // Even when the base manager allows it, a craft that has not been unlocked yet cannot
            // be queued.
            if (!craft.IsUnlocked())
            {
                return false;
            }

            return true;
        }

        public override ulong GetCellIdForGlobalCraftQueueId(int globalCraftQueueId)
        {
            // Finding the board cell is handed off to the shared crafting helper.
            return AppCraftingUtils.GetCellIdForGlobalCraftQueueId(globalCraftQueueId);
        }

        public List<AppScheduledLocalNotification> GetScheduledNotification()
        {
            List<AppScheduledLocalNotification> scheduledLocalNotifications = new List<AppScheduledLocalNotification>();
            // A single time reading is used for every queue, so remaining times are measured from
            // the same moment.
            long now = TimeUtils.Now;
            foreach (UserGlobalCraftQueueMessage queue in UserGlobalCraftQueueList.Instance.UserGlobalCraftQueues)
            {
                if (queue == null)
                {
                    continue;
                }

                var timeRemainingList = GetTimeRemainingForSlots(queue.craftQueueId, now);
                for (int w = 0; w < queue.queueCrafts.Count; w++)
                {
                    // A slot with no entry in the remaining-time map counts as 0. Finished slots
                    // are skipped, so only crafts still in progress get a notification.
                    long remainingTime = timeRemainingList.GetValueOrDefault(w, 0);
                    if (remainingTime <= 0)
                    {
                        continue;
                    }

                    AppCraftMessage craft = AppCraftList.Instance.LoadById(queue.queueCrafts[w].craftId);

                    IAppItem itemProductMessage = craft.GetProductItem();
                    // A craft whose product item is not valid produces no notification.
                    if (itemProductMessage.IsValid())
                    {
                        // Base goods notifications pass the product quantity as their text
                        // argument, while other crafts pass the craft name. The two kinds use
                        // different keys and different leading constant arguments.
                        if (itemProductMessage.IsBaseGoods)
                        {
                            AppScheduledLocalNotification data = new AppScheduledLocalNotification(8, 1, remainingTime, craft.BaseCraft.craftId, false, "LN:BASEGOODS:ITEM", new object[1]
                            {
                                craft.ProductItemQuantity
                            });
                            scheduledLocalNotifications.Add(data);
                        }
                        else
                        {
                            AppScheduledLocalNotification data = new AppScheduledLocalNotification(6, 0, remainingTime, craft.BaseCraft.craftId, false, "LN:CRAFTING:ITEM", new object[1]
                            {
                                craft.BaseCraft.name
                            });
                            scheduledLocalNotifications.Add(data);
                        }
                    }
                }
            }

            return scheduledLocalNotifications;
        }
    }
}

using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Crafting;
using Belsavel.Items;
using Belsavel.Loot;
using Belsavel.WorldEvent;

namespace Belsavel.Game.WorldEvent
{
    /// <summary>
    /// The game's world event manager: the shared progress and rewards, read for the event views,
    /// and which items take part in the event's loot. An event counts as active while its items can
    /// be earned, and as visible from its start until its rewards end.
    /// </summary>
    public class AppWorldEventManager : WorldEventManager, IAppWorldEventManager
    {
        public event Action OnRewardReceived = delegate { };

        // The event item's display value subscribes once a process (AppDisplayValueManager's static
        // constructor), and each game context load makes a manager: the subscribers are the class's.
        private static Action _onUserCountChanged = delegate { };

        public event Action OnUserCountChanged
        {
            add { _onUserCountChanged += value; }
            remove { _onUserCountChanged -= value; }
        }

        public bool IsActive
        {
            get { return ActiveWorldEvent != null; }
        }

        public bool IsVisible
        {
            get
            {
                BaseWorldEvent worldEvent = _activeWorldEvent != null ? _activeWorldEvent.BaseWorldEvent : null;
                if (worldEvent == null)
                {
                    return false;
                }

                long now = TimeUtils.Now;
                return worldEvent.StartTime < now && now < worldEvent.EndRewardTime && UserInfo.Instance.Level >= worldEvent.MinLevel;
            }
        }

        // The event's items count toward a threshold still ahead: none once the grand prize is reached.
        public bool CanCollectDoobers
        {
            get { return IsActive && GetNextThresholdIndex().HasValue; }
        }

        public int? CurrentThreshold
        {
            get { return GetNextThreshold(); }
        }

        public long TimeRemaining
        {
            get { return IsActive ? Math.Max(ActiveEvent.EndAccumulationTime - TimeUtils.Now, 0) : 0; }
        }

        public int EventItemId
        {
            get { return IsActive ? ActiveEvent.ItemId : 0; }
        }

        public string EventName
        {
            get { return IsActive ? ActiveEvent.Name : string.Empty; }
        }

        public string BackgroundImageName
        {
            get { return IsActive ? ActiveEvent.BackgroundImageName : string.Empty; }
        }

        public string HeaderImageName
        {
            get { return IsActive ? ActiveEvent.HeaderImageName : string.Empty; }
        }

        public string InfoText
        {
            get { return IsActive ? ActiveEvent.DescriptionText : string.Empty; }
        }

        // Neither the event's message nor the constants name a HUD background of its own.
        public string HUDBackgroundImageName
        {
            get { return string.Empty; }
        }

        public int CurrentProgress
        {
            get { return UserWorldEvent.UserCount; }
        }

        /// <summary>
        /// The last threshold, the grand prize's.
        /// </summary>
        public int TotalNeeded
        {
            get
            {
                int[] thresholds = Thresholds;
                return thresholds.Length > 0 ? thresholds[thresholds.Length - 1] : 0;
            }
        }

        // Buying event items apart from a threshold is not offered (BuyResources buys nothing), so
        // there is no quantity or price for it.
        public int ExtraResourceQuantity
        {
            get { return 0; }
        }

        public int ExtraResourceFavorCost
        {
            get { return 0; }
        }

        public int FavorCostToBuyNextThreshold
        {
            get { return IsActive ? GetFavorCostToBuyResourceNeededToNextThreshold() : 0; }
        }

        public int? CurrentThresholdIndex
        {
            get { return GetNextThresholdIndex(); }
        }

        public int[] Thresholds
        {
            get { return IsActive && ActiveEvent.UserThresholds != null ? ActiveEvent.UserThresholds : new int[0]; }
        }

        public WorldEventItemReward[] Rewards
        {
            get { return IsActive && ActiveEvent.UserRewards != null ? ActiveEvent.UserRewards : new WorldEventItemReward[0]; }
        }

        /// <summary>
        /// Items that count toward the event are badged with the event item's icon.
        /// </summary>
        public string BadgeImageName
        {
            get { return IsActive ? ItemFactory.LoadById<IItem>(ActiveEvent.ItemId).Icon : string.Empty; }
        }

        /// <summary>
        /// True while the event is active and the feature's loot for this event is given for the
        /// item, or for what a craft using the item makes, at any depth; onlyNestedCrafts leaves
        /// out the item itself.
        /// </summary>
        public bool IsRequiredForWorldEventLoot(string featureKey, int itemId, bool onlyNestedCrafts = false)
        {
            if (!IsActive)
            {
                return false;
            }

            HashSet<int> lootItemIds = new HashSet<int>();
            foreach (AppItemLootMessage itemLoot in AppItemLootList.Instance.ItemLoots)
            {
                ItemLootMessage sharedItemLoot = itemLoot.SharedItemLoot;
                if (sharedItemLoot.changeEvent == featureKey && sharedItemLoot.activeWorldEventId == ActiveEvent.Id)
                {
                    lootItemIds.Add(sharedItemLoot.itemId);
                }
            }

            if (!onlyNestedCrafts && lootItemIds.Contains(itemId))
            {
                return true;
            }

            return IsPartForLootItem(itemId, lootItemIds, new HashSet<int>());
        }

        private bool IsPartForLootItem(int itemId, HashSet<int> lootItemIds, HashSet<int> visitedItemIds)
        {
            if (!visitedItemIds.Add(itemId))
            {
                return false;
            }

            foreach (ICraftMessage craft in CraftList.Instance.GetCraftsRequiringPart(itemId))
            {
                int productItemId = craft.BaseCraft.product.itemId;
                if (lootItemIds.Contains(productItemId) || IsPartForLootItem(productItemId, lootItemIds, visitedItemIds))
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsReward(int itemId, bool isUnlock)
        {
            return Array.Exists(Rewards, reward => reward.ItemId == itemId && reward.IsUnlock == isUnlock);
        }

        /// <summary>
        /// The threshold of the first reward that gives the item.
        /// </summary>
        public int? GetThresholdForRewardItemId(int itemId)
        {
            WorldEventItemReward[] rewards = Rewards;
            int[] thresholds = Thresholds;
            for (int i = 0; i < rewards.Length && i < thresholds.Length; i++)
            {
                if (rewards[i].ItemId == itemId)
                {
                    return thresholds[i];
                }
            }
            return null;
        }

        public bool BuyNextThreshold()
        {
            return BuyWorldEventResource(true);
        }

        public bool BuyResources()
        {
            return BuyWorldEventResource(false);
        }

        protected override void IncrementWorldEventUserCount(int increment)
        {
            base.IncrementWorldEventUserCount(increment);
            _onUserCountChanged();
        }

        protected override void HandleGainCompletedReward(int completedRewardIndex)
        {
            OnRewardReceived();
            WorldEventRewardViewController.Present(new WorldEventRewardViewController(completedRewardIndex, this), UI.ViewPresentation.Background);
        }

        private BaseWorldEvent ActiveEvent
        {
            get { return ActiveWorldEvent.BaseWorldEvent; }
        }
    }
}

/*
 * Tracks the player's progress in the active world event. A GainItemEvent for the event's item
 * raises the count in UserWorldEvent. TryGiveUserRewardsForActiveWorldEvent then finds each user
 * threshold that is reached but not yet covered by the completed map. It applies those rewards,
 * logs change events and records them as completed. Players can also buy the remainder to the next
 * threshold with Favor; this spends currency, stores the items and broadcasts a GainItemEvent that
 * re-enters the same counting path. InitGameContextModel must run first, because it creates the
 * UserWorldEvent.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Items;
using Belsavel.Core.ChangeEvents;
using Belsavel.CellBoard;
using Belsavel.Rewards;
using Belsavel.Currency;
using Belsavel.Events;
using Belsavel.WorldEvent.ChangeEvents;

namespace Belsavel.WorldEvent
{
    public class WorldEventManager : IGameContextModel,
                                     IEventListener<GainItemEvent>,
                                     IWorldEventManager
    {
        /// <summary>
        /// Set through ActiveWorldEvent. Some methods read this field directly and so skip the
        /// active-window check that the property applies.
        /// </summary>
        protected IWorldEventModel _activeWorldEvent;

        /// <summary>
        /// Created in InitGameContextModel; until then the counting and reward methods have no user
        /// state to work with.
        /// </summary>
        [UnityEngine.SerializeField]
        private UserWorldEvent _userWorldEvent;

        private const string kUserWorldEventGCModelKey = "UserWorldEvent";

        /// <summary>
        /// Listeners attach at construction, so a new instance receives GainItemEvent and context
        /// updates right away.
        /// </summary>
        public WorldEventManager()
            : base()
        {
            AttachToEvents();
        }

        /// <summary>
        /// Returns null unless an event is set, it wraps data, and IsActive holds right now.
        /// Callers re-read it instead of keeping the result, since time and player level can change
        /// it.
        /// </summary>
        public IWorldEventModel ActiveWorldEvent
        {
            get
            {
                if (_activeWorldEvent == null)
                {
                    return null;
                }

                if (_activeWorldEvent.BaseWorldEvent == null)
                {
                    return null;
                }

                if (!_activeWorldEvent.BaseWorldEvent.IsActive())
                {
                    return null;
                }

                return _activeWorldEvent;
            }

            set
            {
                _activeWorldEvent = value;
            }
        }

        public UserWorldEvent UserWorldEvent
        {
            get
            {
                return _userWorldEvent;
            }
        }

        /// <summary>
        /// Listeners are detached when a new game context load replaces this manager
        /// (AppWorldEventManagerFactory), or when this object is finalized.
        /// </summary>
        ~WorldEventManager()
        {
            DetachFromEvents();
        }

        /// <summary>
        /// Matches the event id only while the event is active; an expired event with that id gives
        /// false.
        /// </summary>
        public virtual bool IsWorldEventActive(int worldEventId)
        {
            var activeWorldEvent = ActiveWorldEvent;
            if (activeWorldEvent == null)
            {
                return false;
            }

            return (worldEventId == activeWorldEvent.BaseWorldEvent.Id);
        }

        /// <summary>
        /// Returns the first index whose threshold exceeds the current count. With thresholds [10,
        /// 25, 50], a count of 12 gives 1, a count of 25 gives 2, and a count of 50 or more gives
        /// null.
        /// </summary>
        public int? GetNextThresholdIndex()
        {
            var activeWorldEvent = ActiveWorldEvent;
            if (activeWorldEvent == null)
            {
                return null;
            }

            var userThresholds = activeWorldEvent.BaseWorldEvent.UserThresholds;
            for (int i = 0; i < userThresholds.Length; ++i)
            {
                var threshold = userThresholds[i];
                if (this.UserWorldEvent.UserCount < threshold)
                {
                    return i;
                }
            }

            return null;
        }

        /// <summary>
        /// The threshold value at that index, which is 25 for a count of 12 in the example above.
        /// </summary>
        public int? GetNextThreshold()
        {
            var activeWorldEvent = ActiveWorldEvent;
            if (activeWorldEvent == null)
            {
                return null;
            }

            var index = GetNextThresholdIndex();
            if (index != null)
            {
                return activeWorldEvent.BaseWorldEvent.UserThresholds[index.Value];
            }

            return null;
        }

        /// <summary>
        /// Every increment is followed by a reward check, so crossing several thresholds at once
        /// gives all of their rewards in one pass.
        /// </summary>
        protected virtual void IncrementWorldEventUserCount(int increment)
        {
            _userWorldEvent.UserCount += increment;
            TryGiveUserRewardsForActiveWorldEvent();
        }

        /// <summary>
        /// The result is never negative: threshold 25 with a count of 12 needs 13, and with a count
        /// of 30 needs 0.
        /// </summary>
        public int GetNumberOfResourceNeededToThreshold(int threshold)
        {
            return Math.Max(threshold - _userWorldEvent.UserCount, 0);
        }

        /// <summary>
        /// Prices only the remainder of the current tier, which spans prevThreshold to threshold.
        /// The tier's full cost comes from the favor schedule, or from the item's FavorCost times
        /// the tier size. That cost is scaled by the share still missing and rounded up. Example:
        /// thresholds [10, 25], schedule [50, 30] and a count of 12 put the tier at 10-25 with a
        /// cost of 30; 13 of 15 are missing, giving ceil(26.0) = 26. Returns 0 once every threshold
        /// is passed. This method reads _activeWorldEvent directly, so an event must be assigned.
        /// </summary>
        public int GetFavorCostToBuyResourceNeededToNextThreshold()
        {
            var currentCount = _userWorldEvent.UserCount;
            var thresholds = _activeWorldEvent.BaseWorldEvent.UserThresholds;
            var instantBuyCosts = _activeWorldEvent.BaseWorldEvent.InstantCompleteFavorSchedule;
            var prevThreshold = 0;

            for (int i = 0; i < thresholds.Length; ++i)
            {
                var threshold = thresholds[i];
                if (currentCount < threshold)
                {
                    var instantBuyCost = 0;

                    if (instantBuyCosts.Length > i)
                    {
                        instantBuyCost = instantBuyCosts[i];
                    }
                    else
                    {   // if the schedule doesn't exist, use the unit cost * the next threshold
                        var item = ItemFactory.LoadById<ICellBoardItem>(_activeWorldEvent.BaseWorldEvent.ItemId);
                        instantBuyCost = item.FavorCost * (threshold-prevThreshold);
                    }

                    // Float arithmetic keeps the fraction until rounding; with FavorCost 3 and no
                    // schedule entry, the tier costs 45 and 13 * 45 / 15 = 39.
                    return UnityEngine.Mathf.CeilToInt((float)(threshold - currentCount) * (float)instantBuyCost / (threshold - prevThreshold));
                }
                prevThreshold = threshold;
            }

            return 0;
        }

        /// <summary>
        /// Every check must pass: an event exists, the item id matches it, the quantity is
        /// positive, and the player can afford favorCost in Favor.
        /// </summary>
        private bool CanBuyWorldEventResource(IWorldEventModel worldEvent, int itemId, int quantity, int favorCost, bool isBuyThreshold)
        {
            if (worldEvent == null)
            {
                return false;
            }

            if (itemId != worldEvent.BaseWorldEvent.ItemId)
            {
                return false;
            }

            if (quantity <= 0)
            {
                return false;
            }

            var currencyManager = LegacyCurrencyManagerFactory.GetCurrencyManager();
            if (!currencyManager.CheckIfUserCanAfford(favorCost, CurrencyType.Favor))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the buy-to-threshold path is handled; any other request returns false. Quantity and
        /// cost come from the helpers above, for example 13 items for 26 Favor, and are passed to
        /// the overload that makes the purchase.
        /// </summary>
        public virtual bool BuyWorldEventResource(bool isBuyThreshold)
        {
            var activeWorldEvent = ActiveWorldEvent;
            if (activeWorldEvent == null)
            {
                return false;
            }

            var resourceId = activeWorldEvent.BaseWorldEvent.ItemId;
            int quantity = 0;
            int favorCost = 0;

            if (isBuyThreshold)
            {
                var threshold = GetNextThreshold();
                if (threshold == null)
                {
                    return false;
                }

                favorCost = GetFavorCostToBuyResourceNeededToNextThreshold();
                quantity = GetNumberOfResourceNeededToThreshold(threshold.Value);
            }
            else
            {
                // not implemented
                return false;
            }

            return BuyWorldEventResource(resourceId, quantity, favorCost, isBuyThreshold);
        }

        /// <summary>
        /// Validates first and requires a next threshold to record. It then logs the change event
        /// with the time taken at entry, spends the Favor, stores the items, and last broadcasts
        /// GainItemEvent. That event lands in OnEventReceived, which raises the user count and
        /// gives any rewards.
        /// </summary>
        public bool BuyWorldEventResource(int itemId, int quantity, int favorCost, bool isBuyThreshold)
        {
            var now = TimeUtils.Now;
            var activeWorldEvent = ActiveWorldEvent;
            if (!CanBuyWorldEventResource(activeWorldEvent, itemId, quantity, favorCost, isBuyThreshold))
            {
                return false;
            }

            var threshold = GetNextThreshold();
            if (threshold == null)
            {
                return false;
            }

            // The logged threshold is the one targeted before the purchase, because the count has
            // not changed yet.
            var changeEvent = new BuyWorldEventResourceChangeEventMessage(activeWorldEvent.BaseWorldEvent.Id, itemId, quantity, threshold.Value, favorCost, isBuyThreshold);
            changeEvent.ChangeEventMessage.time = now;

            Singleton<ChangeEventController>.Instance.AddChangeEvent(changeEvent);

            var currencyManager = LegacyCurrencyManagerFactory.GetCurrencyManager();
            currencyManager.SpendCurrency(favorCost, CurrencyType.Favor);

            var boardStorageManager = BoardStorageManager.Instance;
            boardStorageManager.StoreBoardItem(itemId, quantity, false, true);

            var gainItemEvent = new GainItemEvent(itemId, quantity);
            EventManager.Broadcast(gainItemEvent);

            return true;
        }

        /// <summary>
        /// Finds and gives pending rewards against the same completed map. GiveRewards updates that
        /// map, so a later call does not give the same rewards again. Reads _activeWorldEvent
        /// directly.
        /// </summary>
        public void TryGiveUserRewardsForActiveWorldEvent()
        {
            var rewardsToGive = FindRewards(_userWorldEvent.UserCount, _activeWorldEvent.BaseWorldEvent.UserThresholds, _activeWorldEvent.BaseWorldEvent.UserRewards, _userWorldEvent.CompletedUserRewards);
            GiveRewards(rewardsToGive, _activeWorldEvent, _userWorldEvent.CompletedUserRewards, _userWorldEvent.UserCount);
        }

        /// <summary>
        /// Works on clones, so counting down matched quantities leaves the stored map unchanged.
        /// Each reached threshold with a reward is handled by index. If no completed entry exists
        /// for the reward's key, the full reward is given. If the completed quantity is smaller,
        /// the difference is given. Otherwise the reward's quantity is consumed from the clone.
        /// Example: rewards of 5 of item 7 at thresholds [10, 25], 5 already completed, count 30.
        /// Index 0 consumes the 5, and index 1 finds 0 left and gives 5. Results are keyed by
        /// threshold index.
        /// </summary>
        private Dictionary<int, WorldEventItemReward> FindRewards(int userCount, int[] userThresholds, WorldEventItemReward[] userRewards, Dictionary<string, WorldEventItemReward> completedRewards)
        {
            // clone the rewards
            var remainingRewards = new Dictionary<string, WorldEventItemReward>();
            foreach (var completedReward in completedRewards)
            {
                remainingRewards[completedReward.Key] = completedReward.Value.Clone();
            }

            var rewardsToGive = new Dictionary<int, WorldEventItemReward>();
            // go through all the rewards and check if we have given it yet
            for (int i = 0; i < userThresholds.Length; ++i)
            {
                var threshold = userThresholds[i];
                // user has not met this threshold yet
                if (userCount < threshold)
                {
                    // continue rather than break, so thresholds later in the list are still
                    // checked after an unmet one.
                    continue;
                }

                // reward is missing
                if (userRewards.Length <= i)
                {
                    // Thresholds without a matching reward entry give nothing.
                    continue;
                }

                var reward = userRewards[i];
                var remainingReward = remainingRewards.GetValueOrDefault(reward.ItemRewardKey, null);
                // reward needs to be given
                if (remainingReward == null)
                {
                    rewardsToGive.Add(i, reward);
                }
                else if (remainingReward.ItemQuantity < reward.ItemQuantity)
                {
                    // user has this one but item amount is different, so gave the rest
                    var rewardMessage = new WorldEventItemRewardMessage(reward.ItemId, reward.ItemQuantity - remainingReward.ItemQuantity, reward.IsUnlock);
                    rewardsToGive.Add(i, new WorldEventItemReward(rewardMessage));
                }
                else
                {
                    remainingReward.ItemQuantity -= reward.ItemQuantity;
                    remainingRewards[reward.ItemRewardKey] = remainingReward;
                }
            }

            return rewardsToGive;
        }

        /// <summary>
        /// For each reward, in order: apply it, look up its threshold value (0 if the index is
        /// outside the list), and log a prize change event with the count. Then merge the reward
        /// into completedRewards and call the hook if that merge succeeds. forCommunity only
        /// selects which threshold list is read and is passed on to the change event.
        /// </summary>
        private void GiveRewards(Dictionary<int, WorldEventItemReward> rewardsToGive, IWorldEventModel worldEvent, Dictionary<string, WorldEventItemReward> completedRewards, int userCount, bool forCommunity = false)
        {
            var now = TimeUtils.Now;
            var baseEvent = worldEvent.BaseWorldEvent;

            foreach (var rewardKeyPair in rewardsToGive)
            {
                var thresholdIndex = rewardKeyPair.Key;
                var reward = rewardKeyPair.Value;

                ApplyRewardDescriptor(reward.GetReward());

                int threshold = 0;
                if (forCommunity)
                {
                    if (baseEvent.CommunityThresholds.Length > thresholdIndex)
                    {
                        threshold = baseEvent.CommunityThresholds[thresholdIndex];
                    }
                }
                else
                {
                    if (baseEvent.UserThresholds.Length > thresholdIndex)
                    {
                        threshold = baseEvent.UserThresholds[thresholdIndex];
                    }
                }

                var rewardMessage = new WorldEventItemRewardMessage(reward.ItemId, reward.ItemQuantity, reward.IsUnlock);

                var changeEvent = new ReceiveWorldEventPrizeChangeEventMessage(baseEvent.Id, rewardMessage, threshold, userCount, forCommunity);
                changeEvent.ChangeEventMessage.time = now;

                Singleton<ChangeEventController>.Instance.AddChangeEvent(changeEvent);

                var gainingCompletedNewReward = _userWorldEvent.GainCompletedRewards(completedRewards, rewardMessage);
                if (gainingCompletedNewReward)
                {
                    HandleGainCompletedReward(thresholdIndex);
                }
            }
        }

        /// <summary>
        /// Empty hook for subclasses, called with the threshold index of each newly completed
        /// reward.
        /// </summary>
        protected virtual void HandleGainCompletedReward(int completedRewardIndex)
        {
        }

        /// <summary>
        /// One descriptor can expand into several rewards, and each one is applied in turn.
        /// </summary>
        private void ApplyRewardDescriptor(IRewardDescriptor rewardDescriptor)
        {
            var factory = RewardFactoryManager.GetFactory();
            var rewards = factory.MakeRewardsWithDescriptor(rewardDescriptor);
            for (int i = 0; i < rewards.Count; i++)
            {
                rewards[i].Apply();
            }
        }

        public void AttachToEvents()
        {
            EventManager.AttachListener<GainItemEvent>(this);
            GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
        }

        /// <summary>
        /// Only gains of the active event's item count. Other gains are ignored, as is any gain
        /// while no event is active.
        /// </summary>
        public void OnEventReceived(GainItemEvent gainItemEvent)
        {
            if (ActiveWorldEvent == null)
            {
                return;
            }

            int id = gainItemEvent.ItemId;

            if (id == ActiveWorldEvent.BaseWorldEvent.ItemId)
            {
                IncrementWorldEventUserCount(gainItemEvent.Quantity);
            }
        }

        /// <summary>
        /// Reverses AttachToEvents; the finalizer calls this.
        /// </summary>
        public void DetachFromEvents()
        {
            EventManager.DetachListener<GainItemEvent>(this);
            GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
        }

        /// <summary>
        /// Other context updates are ignored; the hook runs only when the ActiveWorldEvent key is
        /// among the changed keys.
        /// </summary>
        private void HandleGameContextUpdated(Dictionary<string, object> keys)
        {
            if (keys.ContainsKey("ActiveWorldEvent"))
            {
                HandleWorldEventUpdated();
            }
        }

        /// <summary>
        /// Empty hook for subclasses, called when the active event data changes.
        /// </summary>
        protected virtual void HandleWorldEventUpdated()
        {

        }

        // IGameContextModel methods
        public void InitGameContextModel(IGameContextController gcController)
        {
            // Creates the user progress model and binds it to the UserWorldEvent context key as
            // optional per-user data. This replaces any earlier instance along with its progress.
            _userWorldEvent = new UserWorldEvent();
            _userWorldEvent.PropertyName = kUserWorldEventGCModelKey;
            _userWorldEvent.Optional = true;
            _userWorldEvent.InitGameContextModel(gcController);
            _userWorldEvent.CacheType = CacheDataType.User;
        }
    }
}

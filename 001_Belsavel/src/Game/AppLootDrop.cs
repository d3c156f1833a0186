/*
 * Adds city-hall level, time window and active-quest conditions on top of a base loot drop built
 * from the same message. Id, weight, rolls and rewards all come from the base drop. Comparison is
 * delegated to it too, so sorting follows the base drop's ordering.
 */
using System;
using Belsavel.Core;
using Belsavel.Loot;
using Belsavel.Rewards;
using Belsavel.Quests;

namespace Belsavel.Game
{
    public class AppLootDrop : IComparable, ILootDrop
    {
        ILootDrop _baseLootDrop;
        AppLootDropMessage _appLootDropMessage;

        public AppLootDrop(AppLootDropMessage message)
        {
            _appLootDropMessage = message;
            _baseLootDrop = new BaseLootDrop(message.baseLootDrop);
        }

        public int MinCityHallLevel { get { return _appLootDropMessage.minCityHallLevel; } }
        public int MaxCityHallLevel { get { return _appLootDropMessage.maxCityHallLevel; } }

        public int LootDropId { get { return _baseLootDrop.LootDropId; } }
        public int MaxRolls { get { return _baseLootDrop.MaxRolls; } }
        public int Weight { get { return _baseLootDrop.Weight; } }
        public IRewardDescriptor GetReward() { return _baseLootDrop.GetReward(); }
        public string LootDropRewardKey { get { return _baseLootDrop.LootDropRewardKey; } }

        public int StartTime { get { return _appLootDropMessage.startTime; } }
        public int EndTime { get { return _appLootDropMessage.endTime; } }
        public int[] ActiveQuests { get { return _appLootDropMessage.activeQuestIds; } }

        /// <summary>
        /// Checks run in this order and stop at the first failure: base validity, city-hall level
        /// bounds, time window, then quests. A bound of zero or less disables that check. Example:
        /// with min 5 and max 10, level 4 fails, and level 10 passes because both bounds are
        /// inclusive.
        /// </summary>
        public bool IsValid(long now)
        {
            if (!_baseLootDrop.IsValid(now))
            {
                return false;
            }

            int cityHallLevel = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
            if (MinCityHallLevel > 0 && cityHallLevel < MinCityHallLevel)
            {
                return false;
            }

            if (MaxCityHallLevel > 0 && cityHallLevel > MaxCityHallLevel)
            {
                return false;
            }

            // 0 means always true, so we only enter filtering if we have a valid now - otherwise we'd be doing validation based on 1/1/1970
            if (now > 0)
            {
                if (StartTime > 0 && now < StartTime)
                {
                    return false;
                }

                if (EndTime > 0 && now > EndTime)
                {
                    return false;
                }
            }

            int[] activeQuests = ActiveQuests;

            // A null quest list means no quest requirement. Any non-null list, even an empty one,
            // needs at least one listed quest to be active, so an empty array always fails.
            if (activeQuests != null)
            {
                bool matchesQuest = false;

                for (int i = 0; i < activeQuests.Length; i++)
                {
                    if (QuestManager.Instance.IsActiveQuest(activeQuests[i]))
                    {
                        matchesQuest = true;
                        break;
                    }
                }

                if (!matchesQuest)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Other must be an AppLootDrop: any other type throws on the cast, and null throws when
        /// its base drop is read.
        /// </summary>
        public int CompareTo(object other)
        {
            AppLootDrop otherRE = (AppLootDrop)other;
            return _baseLootDrop.CompareTo(otherRE._baseLootDrop);
        }
    }
}

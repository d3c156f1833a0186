using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.Game
{
    /// <summary>
    /// The app's scheduled item grants. The city hall schedule lists, at each threshold, the city
    /// hall level (its value) at which its items are granted; they are granted once the player's
    /// city hall has reached that level, on a level-up or when the grant data changes.
    /// </summary>
    public class AppScheduledItemGrantsManager : ScheduledItemGrantsManager<AppScheduledItemGrantsManager>, IEventListener<CityHallLevelUpEvent>
    {
        public const string kCityHallLevelScheduleKey = "CityHallLevel";

        protected override void HandleAwake()
        {
            AttachToEvents();
        }

        protected override void HandleOnDestroy()
        {
            DetachFromEvents();
        }

        public void AttachToEvents()
        {
            EventManager.AttachListener<CityHallLevelUpEvent>(this);
        }

        public void DetachFromEvents()
        {
            EventManager.DetachListener<CityHallLevelUpEvent>(this);
        }

        public void OnEventReceived(CityHallLevelUpEvent eventReceived)
        {
            RecalculateItemsToGrantForSchedule(kCityHallLevelScheduleKey);
        }

        /// <summary>
        /// Only the city hall schedule grants anything here: its thresholds at or below the city
        /// hall level.
        /// </summary>
        protected override List<int> GetRecalculatedThresholdsToGrantForSchedule(string scheduleKey)
        {
            if (scheduleKey != kCityHallLevelScheduleKey)
            {
                return null;
            }

            ItemGrantScheduleMessage schedule = ItemGrantSchedules.Instance.GetScheduleForKey(scheduleKey);
            int cityHallLevel = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
            List<int> thresholds = new List<int>();
            foreach (KeyValuePair<int, ItemGrantsAtThresholdMessage> threshold in schedule.data)
            {
                if (threshold.Value != null && threshold.Value.thresholdValue <= cityHallLevel)
                {
                    thresholds.Add(threshold.Key);
                }
            }
            return thresholds;
        }

        /// <summary>
        /// Every item the city hall schedule grants at this level; none when it grants nothing
        /// there.
        /// </summary>
        public List<ItemQuantityMessage> GetItemsGrantedForCityHallLevel(int level)
        {
            List<ItemQuantityMessage> items = new List<ItemQuantityMessage>();
            ItemGrantScheduleMessage schedule = CityHallLevelSchedule;
            if (schedule == null)
            {
                return items;
            }

            foreach (ItemGrantsAtThresholdMessage grantsAtThreshold in schedule.data.Values)
            {
                if (grantsAtThreshold != null && grantsAtThreshold.thresholdValue == level && grantsAtThreshold.itemsToGrant != null)
                {
                    items.AddRange(grantsAtThreshold.itemsToGrant);
                }
            }
            return items;
        }

        /// <summary>
        /// The population that the city hall level of the next grant asks for; 0 when no grant
        /// is left above the current level.
        /// </summary>
        public int GetNextItemGrantCityHallLevelThreshold()
        {
            CityHallLevelMessage nextGrantLevel = NextGrantCityHallLevel;
            return nextGrantLevel != null ? nextGrantLevel.requiredPopulation : 0;
        }

        /// <summary>
        /// How far the population has come toward the next grant's city hall level, from 0 to 1;
        /// 1 when no grant is left.
        /// </summary>
        public float GetPercentFromNextCityHallLevelThreshold()
        {
            int requiredPopulation = GetNextItemGrantCityHallLevelThreshold();
            if (requiredPopulation <= 0)
            {
                return 1f;
            }

            int population = GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.Population.TotalValue;
            return Mathf.Clamp01((float)population / requiredPopulation);
        }

        private ItemGrantScheduleMessage CityHallLevelSchedule
        {
            get
            {
                if (ItemGrantSchedules.Instance.GetSchedules() == null)
                {
                    return null;
                }
                return ItemGrantSchedules.Instance.GetScheduleForKey(kCityHallLevelScheduleKey);
            }
        }

        /// <summary>
        /// The lowest city hall level above the current one at which the city hall schedule
        /// grants items, null when there is none or the level is unknown.
        /// </summary>
        private CityHallLevelMessage NextGrantCityHallLevel
        {
            get
            {
                ItemGrantScheduleMessage schedule = CityHallLevelSchedule;
                if (schedule == null)
                {
                    return null;
                }

                int cityHallLevel = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
                int nextLevel = int.MaxValue;
                foreach (ItemGrantsAtThresholdMessage grantsAtThreshold in schedule.data.Values)
                {
                    if (grantsAtThreshold != null && grantsAtThreshold.thresholdValue > cityHallLevel && grantsAtThreshold.thresholdValue < nextLevel)
                    {
                        nextLevel = grantsAtThreshold.thresholdValue;
                    }
                }

                if (nextLevel == int.MaxValue)
                {
                    return null;
                }
                return GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(nextLevel);
            }
        }
    }
}

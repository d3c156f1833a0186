/*
 * Per-user world event progress stored as game context data: the running item count, plus
 * completed reward lists for the current and previous event, each kept separately for user and
 * community tiers. Each completed list is exposed as a dictionary keyed by reward key. These
 * dictionaries are built lazily from the message arrays and dropped when new data arrives, so the
 * next read rebuilds them. GainCompletedRewards merges a newly given reward into one of these
 * dictionaries.
 */
using Belsavel.Core;
using System.Collections.Generic;

namespace Belsavel.WorldEvent
{
    public class UserWorldEvent : GameContextModel<UserWorldEventMessage>
    {
        /// <summary>
        /// Lazy caches over the Data arrays; null means the map is rebuilt on its next access.
        /// </summary>
        private Dictionary<string, WorldEventItemReward> _completedUserRewardsMap;
        private Dictionary<string, WorldEventItemReward> _previousCompletedUserRewardsMap;
        private Dictionary<string, WorldEventItemReward> _completedCommunityRewardsMap;
        private Dictionary<string, WorldEventItemReward> _previousCompletedCommunityRewardsMap;

        public UserWorldEvent()
            : base()
        { }

        /// <summary>
        /// Reads and writes Data directly; WorldEventManager raises this count as matching items
        /// are gained.
        /// </summary>
        public int UserCount
        {
            get
            {
                return Data.userCount;
            }
            set
            {
                Data.userCount = value;
            }
        }

        /// <summary>
        /// This is the map WorldEventManager passes to FindRewards and GiveRewards to decide which
        /// user rewards were already given.
        /// </summary>
        public Dictionary<string, WorldEventItemReward> CompletedUserRewards
        {
            get
            {
                if (_completedUserRewardsMap == null)
                {
                    _completedUserRewardsMap = MakeCompletedRewardsMap(Data.completedUserRewards);
                }

                return _completedUserRewardsMap;
            }
        }

        public int PreviousWorldEventId
        {
            get
            {
                return Data.previousWorldEventId;
            }
        }

        public int PreviousUserCount
        {
            get
            {
                return Data.previousUserCount;
            }
        }

        public Dictionary<string, WorldEventItemReward> PreviousCompletedUserRewards
        {
            get
            {
                if (_previousCompletedUserRewardsMap == null)
                {
                    _previousCompletedUserRewardsMap = MakeCompletedRewardsMap(Data.previousCompletedUserRewards);
                }

                return _previousCompletedUserRewardsMap;
            }
        }

        public Dictionary<string, WorldEventItemReward> CompletedCommunityRewards
        {
            get
            {
                if (_completedCommunityRewardsMap == null)
                {
                    _completedCommunityRewardsMap = MakeCompletedRewardsMap(Data.completedCommunityRewards);
                }

                return _completedCommunityRewardsMap;
            }
        }

        public Dictionary<string, WorldEventItemReward> PreviousCompletedCommunityRewards
        {
            get
            {
                if (_previousCompletedCommunityRewardsMap == null)
                {
                    _previousCompletedCommunityRewardsMap = MakeCompletedRewardsMap(Data.previousCompletedCommunityRewards);
                }

                return _previousCompletedCommunityRewardsMap;
            }
        }

        /// <summary>
        /// Null input gives an empty map rather than null. Entries are keyed by ItemRewardKey, and
        /// a repeated key overwrites instead of summing: messages for item 5 with quantities 2 and
        /// then 3 leave one entry with quantity 3.
        /// </summary>
        private Dictionary<string, WorldEventItemReward> MakeCompletedRewardsMap(WorldEventItemRewardMessage[] completedRewardMessages)
        {
            var rewardsMap = new Dictionary<string, WorldEventItemReward>();
            if (completedRewardMessages == null)
            {
                return rewardsMap;
            }

            // create new obj
            for (int i = 0; i < completedRewardMessages.Length; ++i)
            {
                var reward = new WorldEventItemReward(completedRewardMessages[i]);
                rewardsMap[reward.ItemRewardKey] = reward;
            }

            return rewardsMap;
        }

        /// <summary>
        /// Updates the completed rewards. Return true if completed reward needs to be incremented.
        /// </summary>
        public bool GainCompletedRewards(Dictionary<string, WorldEventItemReward> completedRewardsMap, WorldEventItemRewardMessage gainingRewardMessage)
        {
            var gainingReward = new WorldEventItemReward(gainingRewardMessage);

            var gainingRewardKey = gainingReward.ItemRewardKey;
            // An existing entry for the same key has the new quantity added into it, so 4 already
            // completed plus 3 gained gives 7; a new key is stored as it is. The map is changed in
            // place, and the change lasts only until HandleDataUpdated discards the map.
            if (completedRewardsMap.ContainsKey(gainingRewardKey))
            {
                WorldEventItemReward existingReward = completedRewardsMap[gainingRewardKey];
                if (!existingReward.Add(gainingReward))
                {
                    return false;
                }
            }
            else
            {
                completedRewardsMap[gainingRewardKey] = gainingReward;
            }

            return true;
        }

        /// <summary>
        /// New data invalidates all four dictionaries, including any gains merged into them, so
        /// later reads rebuild them from the fresh arrays.
        /// </summary>
        protected override void HandleDataUpdated(UserWorldEventMessage data)
        {
            _completedUserRewardsMap = null;
            _previousCompletedUserRewardsMap = null;
            _completedCommunityRewardsMap = null;
            _previousCompletedCommunityRewardsMap = null;
        }
    }
}

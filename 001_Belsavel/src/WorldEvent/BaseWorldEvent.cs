/*
 * Read-only wrapper over a world event message. Most properties pass message fields straight
 * through, while the user and community reward arrays are converted into WorldEventItemReward
 * objects on first read and cached for the wrapper's lifetime. IsActive combines the event's time
 * window with the player's level. WorldEventModel builds one wrapper per message and discards it
 * when its data changes, which is what refreshes these caches.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.WorldEvent
{
    public class BaseWorldEvent
    {
        private WorldEventMessage _worldEventMessage;

        /// <summary>
        /// Built lazily by UserRewards and CommunityRewards; null means not built yet, and nothing
        /// in this class resets them once built.
        /// </summary>
        private WorldEventItemReward[] _cachedUserRewards = null;
        private WorldEventItemReward[] _cachedCommunityRewards = null;

        public BaseWorldEvent(WorldEventMessage message)
        {
            _worldEventMessage = message;
        }

        public int Id
        {
            get
            {
                return _worldEventMessage.id;
            }
        }

        public int ItemId
        {
            get
            {
                return _worldEventMessage.itemId;
            }
        }

        public int TaskType
        {
            get
            {
                return _worldEventMessage.taskType;
            }
        }

        public int MinLevel
        {
            get
            {
                return _worldEventMessage.minLevel;
            }
        }
        public long StartTime
        {
            get
            {
                return _worldEventMessage.startTime;
            }
        }

        public long EndAccumulationTime
        {
            get
            {
                return _worldEventMessage.endAccumulationTime;
            }
        }

        public int[] UserThresholds
        {
            get
            {
                return _worldEventMessage.userThresholds;
            }
        }

        /// <summary>
        /// Converts the message rewards only once. Later reads return the same array and the same
        /// reward objects, so quantity changes made through those objects stay visible. A null
        /// message array returns null without caching, so it is checked again on the next read; an
        /// empty array is cached as an empty result.
        /// </summary>
        public WorldEventItemReward[] UserRewards
        {
            get
            {
                if (_cachedUserRewards != null)
                {
                    return _cachedUserRewards;
                }
                else if (_worldEventMessage.userRewards == null)
                {
                    return null;
                }

                var rewardsCount = _worldEventMessage.userRewards.Length;
                _cachedUserRewards = new WorldEventItemReward[rewardsCount];
                for (int i = 0; i < rewardsCount; i++)
                {
                    var rewardMessage = _worldEventMessage.userRewards[i];
                    _cachedUserRewards[i] = new WorldEventItemReward(rewardMessage);
                }

                return _cachedUserRewards;
            }
        }

        /// <summary>
        /// Favor costs indexed by threshold, which WorldEventManager reads when pricing an instant
        /// buy.
        /// </summary>
        public int[] InstantCompleteFavorSchedule
        {
            get
            {
                return _worldEventMessage.instantCompleteFavorSchedule;
            }
        }

        public string Name
        {
            get
            {
                return _worldEventMessage.eventName;
            }
        }

        public string DescriptionText
        {
            get
            {
                return _worldEventMessage.worldEventDescriptionText;
            }
        }

        public string HeaderImageName
        {
            get
            {
                return _worldEventMessage.headerImageName;
            }
        }

        public string BackgroundImageName
        {
            get
            {
                return _worldEventMessage.backgroundImageName;
            }
        }

        public int EntryCount
        {
            get
            {
                return _worldEventMessage.entryCount;
            }
        }

        public long EndRewardTime
        {
            get
            {
                return _worldEventMessage.endRewardTime;
            }
        }

        public int[] CommunityThresholds
        {
            get
            {
                return _worldEventMessage.communityThresholds;
            }
        }

        /// <summary>
        /// Same lazy conversion as UserRewards, applied to the community reward list.
        /// </summary>
        public WorldEventItemReward[] CommunityRewards
        {
            get
            {
                if (_cachedCommunityRewards != null)
                {
                    return _cachedCommunityRewards;
                }
                else if (_worldEventMessage.communityRewards == null)
                {
                    return null;
                }

                var rewardsCount = _worldEventMessage.communityRewards.Length;
                _cachedCommunityRewards = new WorldEventItemReward[rewardsCount];
                for (int i = 0; i < rewardsCount; i++)
                {
                    var rewardMessage = _worldEventMessage.communityRewards[i];
                    _cachedCommunityRewards[i] = new WorldEventItemReward(rewardMessage);
                }

                return _cachedCommunityRewards;
            }
        }


        /// <summary>
        /// The event is active only strictly inside its window, StartTime &lt; now &lt;
        /// EndAccumulationTime, and only when the player's level is at least MinLevel. For example,
        /// with StartTime 100 it is inactive when now is 100; when now is 101, the end is 200,
        /// MinLevel is 5 and the player's level is 5, it is active. EndRewardTime plays no part
        /// here.
        /// </summary>
        public bool IsActive()
        {
            if (StartTime >= TimeUtils.Now)
            {
                return false;
            }

            if (EndAccumulationTime <= TimeUtils.Now)
            {
                return false;
            }

            // The level comes from the global UserInfo singleton, so the result can also change
            // when the player levels up.
            var userInfo = UserInfo.Instance;
            if(MinLevel > userInfo.Level)
            {
                return false;
            }

            return true;
        }
    }
}

/*
 * Wraps one reward message holding an item id, a quantity and an unlock flag. The quantity is
 * mutable so that rewards with the same key can be summed, and GetReward turns the reward into a
 * descriptor for the reward factory.
 */
using Belsavel.Rewards;

namespace Belsavel.WorldEvent
{
    public class WorldEventItemReward
    {
        private const string kItemUnlockRewardKeyPrefix = "unlock:";

        private WorldEventItemRewardMessage _message;
        public WorldEventItemReward(WorldEventItemRewardMessage message)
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

        public int ItemQuantity
        {
            get
            {
                return _message.itemQuantity;
            }
            set
            {
                _message.itemQuantity = value;
            }
        }

        public bool IsUnlock
        {
            get
            {
                return _message.isUnlock;
            }
        }

        /// <summary>
        /// Unlock and plain rewards for the same item get separate keys: item 42 gives "unlock:42"
        /// or "42".
        /// </summary>
        public string ItemRewardKey
        {
            get
            {
                if(IsUnlock)
                {
                    return kItemUnlockRewardKeyPrefix + _message.itemId;
                }
                else
                {
                    return _message.itemId.ToString();
                }
            }
        }

        public IRewardDescriptor GetReward()
        {
            RewardDescriptor rewardDescriptor = new RewardDescriptor();
            // UnlockItemId stays 0 for non-unlock rewards, and storage capacity is not checked
            // when this reward is applied.
            rewardDescriptor.UnlockItemId = IsUnlock ? _message.itemId : 0;
            rewardDescriptor.ItemId = _message.itemId;
            rewardDescriptor.ItemQuantity = _message.itemQuantity;
            rewardDescriptor.CheckStorageCapacity = false;
            return rewardDescriptor;
        }

        /// <summary>
        /// Rejects null, or a reward with a different item id or unlock flag. Otherwise it adds
        /// that reward's quantity into this one, so 5 + 3 gives 8.
        /// </summary>
        public bool Add(WorldEventItemReward otherReward)
        {
            if (otherReward == null)
            {
                return false;
            }
            
            if (otherReward.ItemId != ItemId || otherReward.IsUnlock != IsUnlock )
            {
                return false;
            }

            ItemQuantity += otherReward.ItemQuantity;
            return true;
        }

        public WorldEventItemReward Clone()
        {
            // The clone gets a new message, so changing the clone's quantity leaves this reward
            // untouched.
            var message = new WorldEventItemRewardMessage(ItemId, ItemQuantity, IsUnlock);
            return new WorldEventItemReward(message);
        }
    }
}

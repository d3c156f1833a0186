/*
 * Records, per schedule key and threshold id, the item quantities already granted to the user,
 * inside the game-context data. HasThresholdBeenGranted compares those records with the required
 * grants from ItemGrantSchedules.Instance. It caches each answer in _grantedThresholdMap.
 * AddItemGrant drops the cached answer for the threshold it changes, and a game-context update for
 * this model's key clears the whole cache.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Items
{
    public class UserScheduledItemGrantList : GameContextModel<UserScheduledItemGrantsMessage, UserScheduledItemGrantList>
    {
        public const string USER_SCHEDULED_ITEM_GRANT_GAME_CONTEXT_MODEL_KEY = "UserScheduledItemGrant";

        /// <summary>
        /// Maps schedule key to threshold id to the cached "fully granted" answer. A missing entry
        /// means the answer must be worked out again.
        /// </summary>
        private Dictionary<String, Dictionary<Int32, bool>> _grantedThresholdMap = new Dictionary<String, Dictionary<Int32, bool>>();

        /// <summary>
        /// One dictionary is reused for every call of GetGrantedItemsForScheduleAtThreshold, so a
        /// result is overwritten by the next call.
        /// </summary>
        private Dictionary<Int32, Int32> _cachedGratedItemQuantities = new Dictionary<Int32, Int32>();

        public Dictionary<Int32, Int32> GetGrantedItemsForScheduleAtThreshold(string scheduleKey, int thresholdId)
        {
            // Clearing first means a missing schedule or threshold yields an empty dictionary
            // rather than stale entries.
            _cachedGratedItemQuantities.Clear();

            UserScheduledItemGrantsPerScheduleMessage userScheduledItemGrantsPerScheduleMessage = null;
            Data.data.TryGetValue(scheduleKey, out userScheduledItemGrantsPerScheduleMessage);
            
            if (userScheduledItemGrantsPerScheduleMessage != null)
            {
                UserScheduledItemGrantPerThresholdMessage message = null;
                userScheduledItemGrantsPerScheduleMessage.data.TryGetValue(thresholdId, out message);

                if (message != null && message.itemQuantities != null && message.itemQuantities.Count > 0)
                {
                    for (int i = 0; i < message.itemQuantities.Count; i++)
                    {
                        ItemQuantityMessage itemQuantityMessage = message.itemQuantities[i];
                        // If one item id appears more than once in the message, the last quantity
                        // wins rather than being summed.
                        _cachedGratedItemQuantities[itemQuantityMessage.itemId] = itemQuantityMessage.quantity;
                    }
                }
            }

            return _cachedGratedItemQuantities;
        }

        public void AddItemGrant(string scheduleKey, int thresholdId, int itemId, int quantity)
        {
            if (!_grantedThresholdMap.ContainsKey(scheduleKey))
            {
                _grantedThresholdMap[scheduleKey] = new Dictionary<int, bool>();
            }
            // Adding an item drops any cached result for the threshold so it is worked out again.
            _grantedThresholdMap[scheduleKey].Remove(thresholdId);

            UserScheduledItemGrantsPerScheduleMessage userScheduledItemGrantsPerScheduleMessage = null;
            // Missing schedule and threshold entries are created on demand, so granting always
            // succeeds in recording.
            if (!Data.data.TryGetValue(scheduleKey, out userScheduledItemGrantsPerScheduleMessage))
            {
                userScheduledItemGrantsPerScheduleMessage = new UserScheduledItemGrantsPerScheduleMessage();
                Data.data.Add(scheduleKey, userScheduledItemGrantsPerScheduleMessage);
            }

            UserScheduledItemGrantPerThresholdMessage message = null;
            if (!userScheduledItemGrantsPerScheduleMessage.data.TryGetValue(thresholdId, out message))
            {
                message = new UserScheduledItemGrantPerThresholdMessage();
                message.itemQuantities = new List<ItemQuantityMessage>();
                userScheduledItemGrantsPerScheduleMessage.data.Add(thresholdId, message);
            }

            for (int i = 0; i < message.itemQuantities.Count; i++)
            {
                if (message.itemQuantities[i].itemId == itemId)
                {
                    // Grants to an item already listed at this threshold are added together. For
                    // example, 2 then 3 of item 7 leaves one entry of 5.
                    message.itemQuantities[i].quantity += quantity;
                    return;
                }
            }
            
            message.itemQuantities.Add(new ItemQuantityMessage(itemId, quantity));
        }

        public bool HasThresholdBeenGranted(string scheduleKey, int thresholdId)
        {
            if (!_grantedThresholdMap.ContainsKey(scheduleKey))
            {
                _grantedThresholdMap[scheduleKey] = new Dictionary<int, bool>();
            }

            // Only a missing cache entry triggers the comparison. A cached answer stands until
            // AddItemGrant or a refresh removes it.
            if(!_grantedThresholdMap[scheduleKey].ContainsKey(thresholdId))
            {
                // This call reuses the shared dictionary, so any dictionary a caller obtained
                // earlier from GetGrantedItemsForScheduleAtThreshold changes here.
                Dictionary<int, int> itemQuantityMap = GetGrantedItemsForScheduleAtThreshold(scheduleKey, thresholdId);
                ItemGrantScheduleMessage itemGrantScheduleMessage = ItemGrantSchedules.Instance.GetScheduleForKey(scheduleKey);
                ItemGrantsAtThresholdMessage itemGrantAtThresholdMessage = null;
                // The schedule for the key must exist in ItemGrantSchedules, since its data is
                // read without a null check.
                itemGrantScheduleMessage.data.TryGetValue(thresholdId, out itemGrantAtThresholdMessage);

                // The answer starts as true, so a threshold with no scheduled grants counts as
                // granted.
                _grantedThresholdMap[scheduleKey][thresholdId] = true;

                if (itemGrantAtThresholdMessage != null)
                {
                    var itemsToGrant = itemGrantAtThresholdMessage.itemsToGrant;
                    for (int i = 0; i < itemsToGrant.Count; ++i)
                    {
                        var itemQuantityPair = itemsToGrant[i];
                        if (itemQuantityPair.itemId > 0)
                        {
                            // A required item counts as granted only if its recorded quantity
                            // reaches the scheduled one. For example, if item 7 needs 3, a record
                            // of 2 gives false and a record of 3 or more leaves true. Entries with
                            // item id 0 or less are skipped.
                            if (!itemQuantityMap.ContainsKey(itemQuantityPair.itemId) || itemQuantityMap[itemQuantityPair.itemId] < itemQuantityPair.quantity)
                            {
                                _grantedThresholdMap[scheduleKey][thresholdId] = false;
                                break;
                            }
                        }
                    }
                }
            }

            return _grantedThresholdMap[scheduleKey][thresholdId];
        }

        void Awake()
        {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }

        protected override void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
        }

        protected void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            if (updatedKeys.ContainsKey(USER_SCHEDULED_ITEM_GRANT_GAME_CONTEXT_MODEL_KEY))
            {
                RefreshUserScheduledItemGrants();
            }
        }

        protected virtual void RefreshUserScheduledItemGrants()
        {
            // A fresh map discards every cached answer, so each threshold is compared again
            // against the new data.
            _grantedThresholdMap = new Dictionary<String, Dictionary<Int32, bool>>();
        }
    }
}

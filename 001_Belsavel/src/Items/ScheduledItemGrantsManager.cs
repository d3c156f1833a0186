/*
 * Grants items from configured schedules once thresholds are reached, and only the part of each
 * grant not yet given. When a game context update names the schedule or user grant keys, every
 * schedule is recalculated. A subclass supplies the thresholds now reached. The quantity still
 * owed per item is stored on the board, recorded as granted and reported as a change event. The
 * totals granted per schedule are broadcast through OnItemsGranted, and subclasses hook setup and
 * teardown through HandleAwake and HandleOnDestroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Items.ChangeEvents;

namespace Belsavel.Items
{
    public abstract class ScheduledItemGrantsManager< S >: Singleton< S > where S : MonoBehaviour
    {
        public delegate void ItemGrantedCallback (Dictionary<int, int> grantedItems);
        /// <summary>
        /// Starts with an empty handler so raising the event with no subscribers does not throw.
        /// </summary>
        public static event ItemGrantedCallback OnItemsGranted = delegate {};
        
        #region Unity functions
        
        void Awake() 
        {
            // The subscription is removed in OnDestroy; without that the static event would keep
            // calling a destroyed manager.
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
            HandleAwake();
        }

        protected override void OnDestroy()
        {
            HandleOnDestroy();
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
            base.OnDestroy();
        }

        #endregion
        
        #region Virtual functions
        
        protected virtual void HandleAwake() {}
        protected virtual void HandleOnDestroy() {}
        
        private void HandleOnGameContextUpdated (Dictionary< string, object > updatedKeys)
        {
            if (updatedKeys.ContainsKey("ItemGrantSchedules") || updatedKeys.ContainsKey("UserScheduledItemGrant"))
            {
                RecalculateItemsToGrant();
            }
        }
        
        #endregion
        
        #region Abstract functions
        
        /// <summary>
        /// The base returns null, which makes RecalculateItemsToGrantForSchedule grant nothing; a
        /// subclass must override this to return the threshold ids that count as reached.
        /// </summary>
        protected virtual List<int> GetRecalculatedThresholdsToGrantForSchedule(string scheduleKey)
        {
            return null;
        }

		protected virtual void SendGrantScheduledItemChangeEvent(string scheduleKey, int thresholdId, int itemId, int quantity)
		{
            GrantScheduledItemChangeEventMessage grantScheduledItemChangeEventMessage = new GrantScheduledItemChangeEventMessage(scheduleKey, thresholdId, itemId, quantity);
            ChangeEventController.Instance.AddChangeEvent(grantScheduledItemChangeEventMessage);
		}
        
        #endregion
        
        private void RecalculateItemsToGrant () 
        {
            ItemGrantSchedulesMessage schedules = ItemGrantSchedules.Instance.GetSchedules();
            foreach (KeyValuePair<string, ItemGrantScheduleMessage> scheduleEntry in schedules.data)
            {
                string scheduleKey = scheduleEntry.Key;
                RecalculateItemsToGrantForSchedule(scheduleKey);
            }
        }
        
        protected void RecalculateItemsToGrantForSchedule(string scheduleKey)
        {
            ItemGrantScheduleMessage schedule = ItemGrantSchedules.Instance.GetScheduleForKey(scheduleKey);
            if (schedule == null)
            {
                return;
            }

            List<int> thresholds = GetRecalculatedThresholdsToGrantForSchedule(scheduleKey);
            if (thresholds == null || thresholds.Count == 0)
            {
                return;
            }

            Dictionary< int, int > grantedItems = new Dictionary< int, int >();
            for (int iThreshold = 0; iThreshold < thresholds.Count; iThreshold++)
            {
                int thresholdId = thresholds[iThreshold];

                // Grants recorded earlier for this schedule and threshold, keyed by item id, so
                // repeated recalculations only top up what is still owed.
                Dictionary<int, int> alreadyGrantedItemsAtThreshold = UserScheduledItemGrantList.Instance.GetGrantedItemsForScheduleAtThreshold(scheduleKey, thresholdId);
                ItemGrantsAtThresholdMessage grantsAtThreshold = null;
                if (schedule.data.TryGetValue(thresholdId, out grantsAtThreshold))
                {
                    if (grantsAtThreshold != null)
                    {
                        for (int iGrant = 0; iGrant < grantsAtThreshold.itemsToGrant.Count; iGrant++)
                        {
                            ItemQuantityMessage itemQuantity = grantsAtThreshold.itemsToGrant[iGrant];

                            int quantityToGrant = itemQuantity.quantity;

                            if (alreadyGrantedItemsAtThreshold.ContainsKey(itemQuantity.itemId))
                            {
                                // Grants only the shortfall, never a negative amount: a threshold
                                // giving 3 of an item with 1 already recorded grants 2, and with 3
                                // or more recorded grants nothing.
                                quantityToGrant = Math.Max(itemQuantity.quantity - alreadyGrantedItemsAtThreshold[itemQuantity.itemId], 0);
                            }

                            if (quantityToGrant > 0)
                            {
                                ProcessGrantItemQuantityForScheduleAtThreshold(itemQuantity.itemId, quantityToGrant, scheduleKey, thresholdId, ref grantedItems);
                            }
                        }
                    }
                }
            }
            
            // The event fires once per schedule, carrying the summed quantities per item id from
            // this pass, and only when something was stored.
            if (grantedItems.Count > 0)
            {
                OnItemsGranted (grantedItems);
            }
        }
        
        private void ProcessGrantItemQuantityForScheduleAtThreshold (int itemId, int quantity, string scheduleKey, int thresholdId, ref Dictionary< int, int > grantedItems)
        {
            // The grant is recorded and announced only when board storage accepts the items; a
            // refused store leaves the user record unchanged, so the same quantity is owed again
            // on the next recalculation.
            if (BoardStorageManager.Instance.StoreBoardItem(itemId, quantity, false, true))
            {
                UserScheduledItemGrantList.Instance.AddItemGrant(scheduleKey, thresholdId, itemId, quantity);
                SendGrantScheduledItemChangeEvent(scheduleKey, thresholdId, itemId, quantity);

                // Sums quantities when one item id is granted at several thresholds in one pass.
                if (!grantedItems.ContainsKey(itemId))
                {
                    grantedItems.Add(itemId, quantity);
                }
                else
                {
                    grantedItems [itemId] += quantity;
                }
            }
        }
    }
}

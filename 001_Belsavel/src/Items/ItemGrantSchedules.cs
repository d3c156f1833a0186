/*
 * Game-context model holding item grant schedules keyed by schedule key. While the component is
 * alive it listens for game-context updates. When its key changes it calls a virtual refresh hook
 * that does nothing here, left for subclasses to fill in.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Items
{
    public class ItemGrantSchedules : GameContextModel<ItemGrantSchedulesMessage, ItemGrantSchedules>
    {
        public const string ITEM_GRANT_SCHEDULES_GAME_CONTEXT_MODEL_KEY = "ItemGrantSchedules";

        public ItemGrantSchedulesMessage GetSchedules()
        {
            return Data;
        }

        public ItemGrantScheduleMessage GetScheduleForKey(string scheduleKey)
        {
            // Returns null when no schedule exists for the key.
            ItemGrantScheduleMessage message = null;
            Data.data.TryGetValue(scheduleKey, out message);
            return message;
        }

        void Awake()
        {
            // The subscription made here is removed in OnDestroy so a destroyed model stops
            // receiving updates.
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }

        protected override void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
        }
        
        protected void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            if (updatedKeys.ContainsKey(ITEM_GRANT_SCHEDULES_GAME_CONTEXT_MODEL_KEY))
            {
                RefreshItemGrantSchedules();
            }
        }

        protected virtual void RefreshItemGrantSchedules()
        {
            
        }
    }
}

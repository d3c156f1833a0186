/*
 * Provides quest helpers in three parts. String constants name analytics channels, views, actions
 * and statuses. One method counts how many more units of an item the active craft quests still
 * need after subtracting crafts already queued. A logger fills a quest tracking record and sends
 * it. LogQuest takes its default channel and action from these constants.
 */
using UnityEngine;
using System;
using Belsavel.Core;
using Belsavel.Core.Utils;
using Belsavel.GlobalCraftQueue;
using Belsavel.Quests;
using Belsavel.JalneLio;

namespace Belsavel.Game {
    public static class AppQuestUtils {
        public const string kChannelHUD           = "QuestHUDIcon";
        public const string kChannelPopup         = "QuestPopup";
        public const string kChannelAutocollect   = "AutoCollect";

        public const string kViewMain             = "QuestMain";
        public const string kViewSpecific         = "QuestSpecific";
        public const string kViewComplete         = "QuestComplete";

        public const string kActionView           = "View";
        public const string kActionClick          = "Click";
        public const string kActionSkipQuest      = "SkipQuest";
        public const string kActionSkipConversation = "SkipConversation";
        public const string kActionCollect        = "Collect";

        public const string kStatusSuccess        = "Success";
        public const string kStatusFail           = "Fail";

        /// <summary>
        /// Compares needed items for all non-completed quests against items in all queues
        /// </summary>
        /// <returns>The number of items needed to finish all quests</returns>
        /// <param name="craftTaskTypes">Crafting task types from which to check for crafting.</param>
        /// <param name="itemId">external item id</param>
        public static int RemainingItemsNeededAcrossActiveQuests(QuestTaskType[] craftTaskTypes, int itemId)
        {
            // The cast assumes the factory returns an AppGlobalCraftQueueManager, because
            // CraftsQueuedWithProductItemId is called on that type.
            AppGlobalCraftQueueManager GlobalCraftQueueManager = (AppGlobalCraftQueueManager)GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager();

            var tasks = QuestTaskRegistry.Instance.GetActiveCraftTasksRequiringProductItemId(craftTaskTypes, itemId);
            int itemsQueued = GlobalCraftQueueManager.CraftsQueuedWithProductItemId(itemId);
            int amountNeeded = 0;
    
            // Sums target minus progress for each matching task. A task already at or past its
            // target adds zero or less, which lowers the total.
            for (int i = 0; i < tasks.Count; i++)
            {
                IQuestTask task = tasks[i];
                amountNeeded += task.GetTargetAsInt() - task.GetProgressAsInt();
            }
    
            // Example: two tasks needing 5 and 3 more with 4 queued give max(8 - 4, 0) = 4. With
            // 10 queued the result clamps to 0 instead of going negative.
            return Mathf.Max(amountNeeded - itemsQueued, 0);
        }

        public static void LogQuest(string channel = kChannelHUD,
                                    string viewName = "",
                                    string action = kActionView,
                                    string status = "",
                                    int questId = 0,
                                    int questPosition = 0,
                                    int questsInLogCount = 0,
                                    int gemCost = 0)
        {
            // When the logger has no tracking record for this category, the call returns without
            // sending anything.
            QuestTrackData data = S8Logger.Instance.GetTrackDataWithCategory<QuestTrackData> ("com.belsavel.prod.quests");
            if (data == null)
            {
                return;
            }

            string questType = string.Empty;
            // Quest types are looked up only for positive ids, and the QuestMap indexer assumes
            // the id is present.
            if (questId > 0)
            {
                IQuest quest = QuestManager.Instance.QuestMap[questId];
                System.Collections.Generic.List<string> questTypes = new System.Collections.Generic.List<string>();

                if (quest.IsFeatured)
                {
                    questTypes.Add("featured");
                }
                if (quest.IsTimeDependent)
                {
                    questTypes.Add("limited_time");
                }
                if (quest.IsCrossPromoQuest)
                {
                    questTypes.Add("cross_promo" );
                }

                // Example: a featured, time-limited quest yields "featured,limited_time", and a
                // quest with none of the flags yields an empty string.
                questType = string.Join (",", questTypes.ToArray());
            }

            // Each of these fields is assigned on every call, including empty or zero defaults,
            // before Send.
            data.Channel = channel;
            data.ViewName = viewName;
            data.Action = action;
            data.Status = status;
            data.QuestId = questId;
            data.QuestPosition = questPosition;
            data.QuestsInLogCount = questsInLogCount;
            data.QuestType = questType;
            data.GemCost = gemCost;
            data.Send();
        }

        public static string EntryChannel = string.Empty;
    }
}

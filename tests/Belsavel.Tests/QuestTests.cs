/*
 * Builds quests with a single item gain task and loads them with a level 5 player and one quest's
 * progress. It then checks which quests count as active against their maximum level.
 */
using System.Linq;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Events;
using Belsavel.Quests;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests
{
    [Collection("Unity engine")]
    public class QuestTests
    {
        /// <summary>
        /// A quest of the "Quests" model whose one task asks for a quantity of an item.
        /// </summary>
        internal static QuestMessage GainItemQuest(int questId, int itemId, int quantity)
        {
            // The task's value is the quantity wanted and its one criterion names the item. The
            // task also carries the quest id.
            var criterion = new QuestCriterionMessage();
            criterion.itemId = itemId;
            var task = new QuestTaskMessage();
            task.questId = questId;
            task.taskType = QuestTaskType.QuestTaskItemGain.GetIntValue();
            task.value = quantity;
            task.criteria = new[] { criterion };
            var quest = new QuestMessage();
            quest.questId = questId;
            quest.tasks = new[] { task };
            return quest;
        }

        internal static QuestDictionaryMessage Quests(params QuestMessage[] quests)
        {
            var dictionary = new QuestDictionaryMessage();
            foreach (QuestMessage quest in quests)
            {
                // Each quest is keyed by its own id.
                dictionary.data[quest.questId] = quest;
            }
            return dictionary;
        }

        [Fact]
        public void AQuestUpToALevelStaysOpenAboveItOnlyOnceStarted()
        {
            QuestMessage notStarted = GainItemQuest(7, 42, 2);
            QuestMessage started = GainItemQuest(8, 42, 2);
            QuestMessage atLevel = GainItemQuest(9, 42, 2);
            // Quests 7 and 8 end at level 4, below the player's level 5, while quest 9 ends at 5.
            notStarted.maxLevel = started.maxLevel = 4;
            atLevel.maxLevel = 5;
            var progress = new SharedQuestProgressMapMessage();
            progress.data[8] = new QuestProgressMessage();
            // A start time marks quest 8 as started; quest 7 has no progress entry.
            progress.data[8].startTime = 1;

            GameData.Load(("UserInfo", GameData.User(1, 5)), ("QuestProgress", progress), ("Quests", Quests(notStarted, started, atLevel)));

            // Past its maximum level an unstarted quest is inactive and a started one stays
            // active. Level 5 against maxLevel 5 still counts as in range.
            Assert.False(QuestManager.Instance.IsActiveQuest(7));
            Assert.True(QuestManager.Instance.IsActiveQuest(8));
            Assert.True(QuestManager.Instance.IsActiveQuest(9));
        }
    }
}

using System.Collections.Generic;
using UnityEngine;
using Belsavel.Quests;

namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// The user's progress on each quest, keyed by quest id. A quest is started once it has an
    /// entry; the entry is made with the start time and then marked as the quest goes on. The
    /// change events for these steps are sent by the quest code. Nothing is kept before the
    /// server's map has arrived.
    /// </summary>
    public class QuestProgressDictionary : GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>
    {
        public QuestProgressMessage this[int questId]
        {
            get { return GetProgressForQuest(questId); }
        }

        /// <summary>
        /// Null when the quest has not been started.
        /// </summary>
        public QuestProgressMessage GetProgressForQuest(int questId)
        {
            if (!HasData() || Data.data == null)
            {
                return null;
            }
            QuestProgressMessage progress;
            Data.data.TryGetValue(questId, out progress);
            return progress;
        }

        public bool HasQuestIdBeenStarted(int questId)
        {
            return GetProgressForQuest(questId) != null;
        }

        /// <summary>
        /// Makes the quest's entry, started now; a quest already started keeps its entry.
        /// </summary>
        public void StartQuest(int questId)
        {
            GetOrStartProgress(questId);
        }

        public void CompleteQuest(int questId)
        {
            QuestProgressMessage progress = GetOrStartProgress(questId);
            if (progress != null)
            {
                progress.isComplete = true;
            }
        }

        public void SetExpired(int questId)
        {
            QuestProgressMessage progress = GetOrStartProgress(questId);
            if (progress != null)
            {
                progress.isExpired = true;
            }
        }

        /// <summary>
        /// Marks the task skipped in its quest's entry; a task is listed once.
        /// </summary>
        public void SkipQuestTask(IQuestTask task)
        {
            QuestProgressMessage progress = GetOrStartProgress(task.QuestId);
            if (progress == null)
            {
                return;
            }
            if (progress.skippedTaskIds == null)
            {
                progress.skippedTaskIds = new List<int>();
            }
            if (!progress.skippedTaskIds.Contains(task.TaskIndex))
            {
                progress.skippedTaskIds.Add(task.TaskIndex);
            }
        }

        private QuestProgressMessage GetOrStartProgress(int questId)
        {
            QuestProgressMessage progress = GetProgressForQuest(questId);
            if (progress != null)
            {
                return progress;
            }
            if (Data == null)
            {
                Debug.LogWarning("QuestProgressDictionary: no quest progress from the server yet, quest " + questId + " not recorded");
                return null;
            }
            if (Data.data == null)
            {
                Data.data = new Dictionary<int, QuestProgressMessage>();
            }
            progress = new QuestProgressMessage();
            progress.startTime = TimeUtils.Now;
            Data.data[questId] = progress;
            return progress;
        }
    }
}

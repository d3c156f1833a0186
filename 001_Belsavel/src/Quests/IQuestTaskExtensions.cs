/*
 * Holds a hash helper for quest tasks and a null-object quest. GetTaskHashCode builds the string
 * "questId:taskIndex" and returns its string hash, so tasks with the same quest id and index hash
 * equally. NullQuest implements IQuest with inert members: flags are false, numbers are zero,
 * methods do nothing and list properties return new empty lists. Callers can use it where a quest
 * is needed but none exists.
 */
using Belsavel.Core;
using UnityEngine;
using System.Collections.Generic;

namespace Belsavel.Quests
{
    public static class IQuestTaskExtensions
    {
        public static int GetTaskHashCode(this IQuestTask questTask)
        {
            var questTaskQuestId = questTask.QuestId;
            // Example: quest 12, task 3 hashes the string "12:3"; the separator keeps quest 1,
            // task 23 ("1:23") apart from it.
            var key = questTaskQuestId.ToString() + ":" + questTask.TaskIndex.ToString();
            return key.GetHashCode();
        }
    }

    public class NullQuest : IQuest
    {
        public bool IsFeatured { get { return false;} }
        /// <summary>
        /// The setters discard their value, so reads stay false.
        /// </summary>
        public bool IsNew       { get { return false; } set { } }
        public bool HasSeenIntro      { get { return false; } }
        public bool SeenComplete      { get { return false; } set { }}
        public bool IsRecurring         { get { return false; } }
        public bool IsAutoStart { get { return false; } }
        public bool IsCrossPromoQuest { get { return false; } }
        public void CompleteIfPossible()        { }
        public int DisplayOrderFlag             { get { return 0; } }
        public bool IsVisible                   { get { return false; } }
        public bool IsComplete                  { get { return false; } }
        public bool IsExpired                   { get { return false; } }
        public bool HasExpiredView              { get { return false; } }
        public bool IsGuided                    { get { return false; } }
        public bool IsTutorial                  { get { return false; } }

        public bool CanStart() { return false; }
        public bool CanComplete() { return false; }
        
        public void OnQuestCompleted() { }
        public void Start() { }
        public void Stop() { }
        public Belsavel.Core.GameContext.QuestMessage GetData()
        {
            return new Belsavel.Core.GameContext.QuestMessage();
        }

        /// <summary>
        /// Returns a new NotImplementedQuestTask rather than null.
        /// </summary>
        public IQuestTask GetTaskWithIndex(int taskIndex) { return new NotImplementedQuestTask(); }
        public bool IsTimeDependent { get { return false; } }
        public long GetTimeRemaining() { return 0; }
        public int Id { get { return 0; } }
        
        public List<Belsavel.Rewards.IReward> Rewards { get { return new List<Belsavel.Rewards.IReward>(); } }
        public List<IQuestTask> Tasks { get { return new List<IQuestTask>(); } }
        public List<IQuest> Children { get { return new List<IQuest>(); } }

        public long LastTouchedTime { get{ return 0; } }
        public void Touch() { }
        /// <summary>
        /// Unlike the list properties, this returns null, so callers must check the result.
        /// </summary>
        public List<IQuestTask> GetTasksWithType(QuestTaskType type){ return null; }

        public string ChainName { get { return null; } }
        public bool HasMultipleParents { get { return false; } }
        public bool IsMyParent(int parentQuestId) { return false; }
        public bool IsRoot() { return false; }
    }
}

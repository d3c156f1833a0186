/*
 * Describes a quest and the registry that holds quests. A quest has an id, rewards, tasks and
 * child quests, along with flags for display, tutorial, recurring, time-dependent, completion,
 * visibility and expiry. It also exposes lifecycle calls, task lookup, remaining time, and parent
 * checks. The manager maps int keys to quests and raises an event when that map is reset.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Rewards;

namespace Belsavel.Quests
{
    /// <summary>
    /// Craft tasks expose their matching criteria as a list of requirement matchers.
    /// </summary>
    public interface ICraftQuestTask
    {
        List<IRequirementMatcher> Criteria { get; }
    }

    public interface IQuest
    {
        int Id { get; }
        List<IReward> Rewards { get; }
        List<IQuestTask> Tasks { get; }
        /// <summary>
        /// Children, IsMyParent, HasMultipleParents and IsRoot let quests form a graph in which a
        /// quest may have more than one parent.
        /// </summary>
        List<IQuest> Children { get; }
        int DisplayOrderFlag { get; }

        bool IsGuided { get; }
        bool IsTutorial { get; }
        /// <summary>
        /// IsNew and SeenComplete are the only flags with setters. Callers change them directly,
        /// while the other flags are read-only.
        /// </summary>
        bool IsNew { get; set; }
        bool HasSeenIntro { get; }
        bool SeenComplete { get; set; }
        bool IsAutoStart { get; }
        bool IsRecurring { get; }
        bool IsCrossPromoQuest { get; }
        bool IsFeatured { get; }
        bool IsTimeDependent { get; }
        bool IsComplete { get; }
        bool IsVisible { get; }
        bool IsExpired { get; }
        bool HasExpiredView { get; }
        long LastTouchedTime { get; }

        QuestMessage GetData();
        void CompleteIfPossible();
        bool CanStart();
        bool CanComplete();
        void OnQuestCompleted();
        void Start();
        void Stop();
        void Touch();

        IQuestTask GetTaskWithIndex(int taskIndex);
        List<IQuestTask> GetTasksWithType(QuestTaskType type);

        long GetTimeRemaining();
        string ChainName { get; }
        bool HasMultipleParents { get; }
        bool IsMyParent(int parentQuestId);
        bool IsRoot();
    }

    public interface IQuestManager
    {
        /// <summary>
        /// QuestMapReset carries no arguments, so subscribers must re-read QuestMap after it fires.
        /// </summary>
        event Action QuestMapReset;
        Dictionary<int, IQuest> QuestMap { get; }
    }
}

using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
    /// <summary>
    /// Controls when a task progress change event is sent.
    /// </summary>
    public enum SendQTChangeEventMode
    {
        NeverSend,
        SendOnCompletion,
        AlwaysSend
    };

    public interface IQuestTask
    {
        int QuestId { get; }
        int TaskIndex { get; }
        int SkipCost { get; }

        // If true, this task should cancel the main quests modal upon action button being clicked.
        bool ActionButtonShouldDismissQuestView { get; }

        // Non-linear progress towards a goal.  Pay per usage:  IE - tap an asset X times to do something.
        bool IsComplete();
        /// <summary>
        /// Progress and target are doubles; the AsInt variants round them for display.
        /// </summary>
        double GetProgress();
        double GetTarget();
        int GetProgressAsInt();
        int GetTargetAsInt();
        QuestTaskType GetTaskType();

        void Start();
        void Stop();
        /// <summary>
        /// Tells whether to send a change event on each progress update.
        /// </summary>
        bool ShouldSendChangeEventOnProgress();
        QuestTaskMessage GetData();

        /// <summary>
        /// Brings local progress in line with stored state.
        /// </summary>
        void SyncProgress();

        bool CanSkip();
        /// <summary>
        /// Costs SkipCost; returns false if the skip did not happen.
        /// </summary>
        bool Skip();

        /// <summary>
        /// Updates progress, then completes the task if its target is met.
        /// </summary>
        void UpdateProgressAndCompleteIfNeeded();
        bool UpdateProgress();

        bool IsCrossPromoQuestTask { get; }
    }
}

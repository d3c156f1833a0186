/*
 * A task within a limited-time event: its index, a downloaded-data check and a completion check.
 */
using Belsavel.Quests;

namespace Belsavel.LimitedTimeEvents
{
    public interface ILimitedTimeEventTask
    {
        int TaskIndex { get; }

        bool HasRelevantDataDownloaded();
        bool CanCompleteTask();
    }
}

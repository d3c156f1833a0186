/*
 * Types for timed events. One enum lists the kinds of notice dialog and another lists the tracking
 * actions. A bit-valued enum records which dialogs have been seen. The event interface exposes its
 * id, start and end times and minimum level, plus checks for upcoming, active, expired and
 * almost-expired, and its current task and progress.
 */
namespace Belsavel.LimitedTimeEvents
{
    /// <summary>
    /// No explicit values are set, so the members number 0 to 6 in declaration order. Reordering
    /// them changes those numbers.
    /// </summary>
    public enum LimitedTimeEventNoticeType
    {
        EventNoticeTypeIntro,
        EventNoticeTypeMainDialog,
        EventNoticeTypeCompleted,
        EventNoticeTypeExpired,
        EventNoticeTypeCurrentTaskCompleted,
        EventNoticeTypeAlmostExpired,
        EventNoticeTypeOfflineSuccess
    }

    /// <summary>
    /// Each seen state is its own bit (1, 2, 4, 8) with None as 0. Several seen dialogs can
    /// therefore be held together in one value, and each can be tested with &amp;.
    /// </summary>
    public enum LimitedTimeEventDialogSeenState
    {
        DialogSeenStateNone = 0,
        DialogSeenStateIntro = (1 << 0),
        DialogSeenStateComplete = (1 << 1),
        DialogSeenStateAlmostExpired = (1 << 2),
        DialogSeenStateExpired = (1 << 3),
    }

    public enum LimitedTimeEventTrackingType
    {
        EventTrackingTypeHudIconTapped,
        EventTrackingTypePlayNowTapped,
        EventTrackingTypeMainDialogShown,
        EventTrackingTypeIntroDialogShown,
        EventTrackingTypeCompleteDialogShown,
        EventTrackingTypeOfflineCompleteDialogShown,
    }

    public interface ILimitedTimeEvent
    {
        int EventId { get;  }
        int StartTime { get; }
        int EndTime { get; }
        int MinLevel { get; }

        bool IsUpcomingEvent();
        bool IsActiveEvent();
        bool IsExpiredEvent();
        bool IsAlmostExpiredEvent();

        /// <summary>
        /// The current task ties the event to ILimitedTimeEventTask, whose completion check sits
        /// behind CanCompleteCurrentTaskOfEvent.
        /// </summary>
        ILimitedTimeEventTask GetCurrentTask();
        LimitedTimeEventProgress GetEventProgress();
    }
}

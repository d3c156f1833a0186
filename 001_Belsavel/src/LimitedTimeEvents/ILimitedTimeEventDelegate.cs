/*
 * Gathers the app-side handling of limited-time events in one interface. The methods under Events
 * find the active event the user can join or is eligible for. They also react to HUD icon taps and
 * timers, queue notice, locked, task-complete and event-complete dialogs, and record progress and
 * seen states. Other methods under Events refresh events and the HUD, and handle each dialog once
 * it has been seen. The methods under Logic answer yes-or-no eligibility and completion questions
 * for one event.
 */
namespace Belsavel.LimitedTimeEvents
{
    public interface ILimitedTimeEventDelegate
    {
        // Events
        ILimitedTimeEvent ActiveEventUserCanParticipateIn();
        ILimitedTimeEvent ActiveEventUserIsEligibleFor();
        void HandleTimerIconViewHudIconTapped(int eventId);
        void HandleTimerIconViewEndTimeReached(int eventId);
        /// <summary>
        /// The notice type picks which LimitedTimeEventNoticeType dialog is queued for the event.
        /// </summary>
        void AddNoticeDialogForEvent(ILimitedTimeEvent myEvent, LimitedTimeEventNoticeType noticeType);
        void AddLockedDialogForEvent(ILimitedTimeEvent myEvent);
        void AddTaskCompleteDialogForEvent(ILimitedTimeEvent myEvent);
        void AddEventCompleteDialogForEvent(ILimitedTimeEvent myEvent);
        void Cleanup();
        void ResetOnLogin();
        void HandleEventCompleted(ILimitedTimeEvent myEvent);
        void HandleTaskCompletedInEvent(ILimitedTimeEvent myEvent);
        void CollectEventCompletedRewards(int eventId);
        /// <summary>
        /// This call takes the typed enum, while the next one takes a plain int. The int can carry
        /// several seen-state bits ORed together.
        /// </summary>
        void UpdateEventProgress(ILimitedTimeEvent myEvent, LimitedTimeEventDialogSeenState seenState);
        void SendSeenStateChangeEventMessage(int eventId, int eventDialogSeenState);
        void RefreshEventsAndNoticeOnGameContextUpdate();
        /// <summary>
        /// forceUpdate is passed through by the caller for both refreshes.
        /// </summary>
        void RefreshEvents(bool forceUpdate);
        void UpdateEventHUD(bool forceUpdate);
        void OnEventNoticeOKButtonPressed(ILimitedTimeEvent myEvent);
        void OnEventIntroDialogSeen(ILimitedTimeEvent myEvent);
        void OnEventMainDialogSeen(ILimitedTimeEvent myEvent);
        void OnEventAlmostExpiredDialogSeen(ILimitedTimeEvent myEvent);
        void OnEventExpiredDialogSeen(ILimitedTimeEvent myEvent);
        void OnEventCompleteDialogSeen(ILimitedTimeEvent myEvent);

        // Logic
        bool CanParticipateInEvent(ILimitedTimeEvent myEvent);
        bool CanCompleteEvent(ILimitedTimeEvent myEvent);
        bool CanShowEventIcon(ILimitedTimeEvent myEvent);
        bool CanCompleteCurrentTaskOfEvent(ILimitedTimeEvent myEvent);
        bool IsEligibleForEvent(ILimitedTimeEvent myEvent);
        bool EventEnabledForCurrentUserLevel(ILimitedTimeEvent myEvent);
    }
}

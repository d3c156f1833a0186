using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.LimitedTimeEvents;

namespace Belsavel.Game
{
    /// <summary>
    /// The app's handling of limited-time events, which LimitedTimeEventManager hands everything to:
    /// who may take part (from the event's minimum level and times), the events sorted into the
    /// manager's active, incoming and expired sets, and the player's progress (tasks done, dialogs
    /// seen) kept in LimitedTimeEventProgressDictionary and told to the server by change events.
    /// The app has no dialog or HUD icon of its own for these events, so asking for one shows
    /// nothing.
    /// </summary>
    public class AppLimitedTimeEventDelegate : ILimitedTimeEventDelegate
    {
        LimitedTimeEventManager Manager
        {
            get { return LimitedTimeEventManager.Instance; }
        }

        /// <summary>
        /// A fresh progress is made and kept for an event the server sent none for.
        /// </summary>
        LimitedTimeEventProgress ProgressFor(int eventId)
        {
            LimitedTimeEventProgressDictionary progressDictionary = LimitedTimeEventProgressDictionary.Instance;
            LimitedTimeEventProgress progress = progressDictionary.GetEventProgressById(eventId);
            if (progress == null)
            {
                progress = new LimitedTimeEventProgress(eventId);
                progressDictionary.AddEventProgress(progress);
            }
            return progress;
        }

        #region Events
        public ILimitedTimeEvent ActiveEventUserCanParticipateIn()
        {
            foreach (ILimitedTimeEvent myEvent in Manager.activeEvents.Values)
            {
                if (CanParticipateInEvent(myEvent))
                {
                    return myEvent;
                }
            }
            return null;
        }

        public ILimitedTimeEvent ActiveEventUserIsEligibleFor()
        {
            foreach (ILimitedTimeEvent myEvent in Manager.activeEvents.Values)
            {
                if (IsEligibleForEvent(myEvent))
                {
                    return myEvent;
                }
            }
            return null;
        }

        public void HandleTimerIconViewHudIconTapped(int eventId)
        {
            AddNoticeDialogForEvent(Manager.EventWithId(eventId), LimitedTimeEventNoticeType.EventNoticeTypeMainDialog);
        }

        public void HandleTimerIconViewEndTimeReached(int eventId)
        {
            RefreshEvents(true);
        }

        public void AddNoticeDialogForEvent(ILimitedTimeEvent myEvent, LimitedTimeEventNoticeType noticeType)
        {
            // No event dialog in the app.
        }

        public void AddLockedDialogForEvent(ILimitedTimeEvent myEvent)
        {
            // No event dialog in the app.
        }

        public void AddTaskCompleteDialogForEvent(ILimitedTimeEvent myEvent)
        {
            AddNoticeDialogForEvent(myEvent, LimitedTimeEventNoticeType.EventNoticeTypeCurrentTaskCompleted);
        }

        public void AddEventCompleteDialogForEvent(ILimitedTimeEvent myEvent)
        {
            AddNoticeDialogForEvent(myEvent, LimitedTimeEventNoticeType.EventNoticeTypeCompleted);
        }

        public void Cleanup()
        {
            Manager.activeEvents.Clear();
            Manager.incomingEvents.Clear();
            Manager.expiredWithDialogToShowEvents.Clear();
        }

        /// <summary>
        /// The events are refreshed already (LimitedTimeEventManager.ResetOnLogin); the notices they
        /// call for are asked for.
        /// </summary>
        public void ResetOnLogin()
        {
            AddNoticesForEvents();
        }

        public void HandleEventCompleted(ILimitedTimeEvent myEvent)
        {
            AddEventCompleteDialogForEvent(myEvent);
        }

        /// <summary>
        /// The task finished is the current one; the server is told its index, and the event is
        /// complete once no task is left.
        /// </summary>
        public void HandleTaskCompletedInEvent(ILimitedTimeEvent myEvent)
        {
            LimitedTimeEventProgress progress = ProgressFor(myEvent.EventId);
            EventTaskFinishedChangeEventMessage taskFinished = new EventTaskFinishedChangeEventMessage();
            taskFinished.eventId = myEvent.EventId;
            taskFinished.taskIndex = progress.CurrentTaskIndex;
            progress.FinishCurrentTask();
            taskFinished.QueueEvent();

            if (CanCompleteEvent(myEvent))
            {
                HandleEventCompleted(myEvent);
            }
            else
            {
                AddTaskCompleteDialogForEvent(myEvent);
            }
        }

        public void CollectEventCompletedRewards(int eventId)
        {
            CollectEventCompletedRewardsMessage collect = new CollectEventCompletedRewardsMessage();
            collect.eventId = eventId;
            StormAPI.Instance.PerformRequest(collect);
        }

        /// <summary>
        /// The server is sent all the dialogs seen so far, the one given with them.
        /// </summary>
        public void UpdateEventProgress(ILimitedTimeEvent myEvent, LimitedTimeEventDialogSeenState seenState)
        {
            LimitedTimeEventProgress progress = ProgressFor(myEvent.EventId);
            progress.UpdateDialogSeenState(seenState);
            SendSeenStateChangeEventMessage(myEvent.EventId, progress.EventDialogSeenFlag);
        }

        public void SendSeenStateChangeEventMessage(int eventId, int eventDialogSeenState)
        {
            EventStateFinishedChangeEventMessage seenStateChange = new EventStateFinishedChangeEventMessage();
            seenStateChange.eventId = eventId;
            seenStateChange.eventState = eventDialogSeenState;
            seenStateChange.QueueEvent();
        }

        public void RefreshEventsAndNoticeOnGameContextUpdate()
        {
            RefreshEvents(false);
            AddNoticesForEvents();
        }

        /// <summary>
        /// Sorts the listed events by their times; an expired event stays among those with a dialog
        /// to show until its expired dialog is seen. Nothing is throttled, so forceUpdate only
        /// passes on to the HUD.
        /// </summary>
        public void RefreshEvents(bool forceUpdate)
        {
            Manager.activeEvents.Clear();
            Manager.incomingEvents.Clear();
            Manager.expiredWithDialogToShowEvents.Clear();

            // The null list (no list set) has no enumerator.
            IEnumerator<ILimitedTimeEvent> events = LimitedTimeEventListFactory.GetEventsList().GetEnumerator();
            while (events != null && events.MoveNext())
            {
                ILimitedTimeEvent myEvent = events.Current;
                if (myEvent.IsActiveEvent())
                {
                    Manager.activeEvents[myEvent.EventId] = myEvent;
                }
                else if (myEvent.IsUpcomingEvent())
                {
                    Manager.incomingEvents[myEvent.EventId] = myEvent;
                }
                else if (myEvent.IsExpiredEvent() && !ProgressFor(myEvent.EventId).HasSeenExpiredDialog())
                {
                    Manager.expiredWithDialogToShowEvents[myEvent.EventId] = myEvent;
                }
            }

            UpdateEventHUD(forceUpdate);
        }

        public void UpdateEventHUD(bool forceUpdate)
        {
            // No event icon on the app's HUD.
        }

        /// <summary>
        /// The intro of the event the player can take part in, and the expired dialog of each event
        /// that has ended unseen.
        /// </summary>
        void AddNoticesForEvents()
        {
            ILimitedTimeEvent activeEvent = ActiveEventUserCanParticipateIn();
            if (activeEvent != null && !ProgressFor(activeEvent.EventId).HasSeenIntroDialog())
            {
                AddNoticeDialogForEvent(activeEvent, LimitedTimeEventNoticeType.EventNoticeTypeIntro);
            }

            foreach (ILimitedTimeEvent expiredEvent in Manager.expiredWithDialogToShowEvents.Values)
            {
                AddNoticeDialogForEvent(expiredEvent, LimitedTimeEventNoticeType.EventNoticeTypeExpired);
            }
        }

        public void OnEventNoticeOKButtonPressed(ILimitedTimeEvent myEvent)
        {
            OnEventMainDialogSeen(myEvent);
        }

        public void OnEventIntroDialogSeen(ILimitedTimeEvent myEvent)
        {
            UpdateEventProgress(myEvent, LimitedTimeEventDialogSeenState.DialogSeenStateIntro);
        }

        /// <summary>
        /// The main dialog has no seen state of its own: only its time is kept and sent.
        /// </summary>
        public void OnEventMainDialogSeen(ILimitedTimeEvent myEvent)
        {
            UpdateEventProgress(myEvent, LimitedTimeEventDialogSeenState.DialogSeenStateNone);
        }

        public void OnEventAlmostExpiredDialogSeen(ILimitedTimeEvent myEvent)
        {
            UpdateEventProgress(myEvent, LimitedTimeEventDialogSeenState.DialogSeenStateAlmostExpired);
        }

        public void OnEventExpiredDialogSeen(ILimitedTimeEvent myEvent)
        {
            Manager.expiredWithDialogToShowEvents.Remove(myEvent.EventId);
            UpdateEventProgress(myEvent, LimitedTimeEventDialogSeenState.DialogSeenStateExpired);
        }

        public void OnEventCompleteDialogSeen(ILimitedTimeEvent myEvent)
        {
            UpdateEventProgress(myEvent, LimitedTimeEventDialogSeenState.DialogSeenStateComplete);
        }
        #endregion

        #region Logic
        public bool CanParticipateInEvent(ILimitedTimeEvent myEvent)
        {
            return IsEligibleForEvent(myEvent) && myEvent.IsActiveEvent();
        }

        /// <summary>
        /// Complete once the player takes part and no task is left.
        /// </summary>
        public bool CanCompleteEvent(ILimitedTimeEvent myEvent)
        {
            return CanParticipateInEvent(myEvent) && myEvent.GetCurrentTask() == null;
        }

        public bool CanShowEventIcon(ILimitedTimeEvent myEvent)
        {
            return IsEligibleForEvent(myEvent) && (myEvent.IsActiveEvent() || myEvent.IsUpcomingEvent());
        }

        public bool CanCompleteCurrentTaskOfEvent(ILimitedTimeEvent myEvent)
        {
            if (!CanParticipateInEvent(myEvent))
            {
                return false;
            }
            ILimitedTimeEventTask task = myEvent.GetCurrentTask();
            return task != null && task.HasRelevantDataDownloaded() && task.CanCompleteTask();
        }

        public bool IsEligibleForEvent(ILimitedTimeEvent myEvent)
        {
            return myEvent != null && !myEvent.IsExpiredEvent() && EventEnabledForCurrentUserLevel(myEvent);
        }

        public bool EventEnabledForCurrentUserLevel(ILimitedTimeEvent myEvent)
        {
            return UserInfo.Instance.Level >= myEvent.MinLevel;
        }
        #endregion
    }
}

/*
 * Singleton facade for limited-time events that forwards nearly every call to one pluggable
 * delegate set through Configure. Each forwarded call checks for a missing delegate. Without one,
 * queries answer false or null and actions do nothing, so callers may use the manager before
 * Configure. Lookup by id skips the delegate and reads the list held by
 * LimitedTimeEventListFactory. ResetOnLogin forces an event refresh before letting the delegate
 * reset itself.
 */
using Belsavel.Core;
using System.Collections.Generic;
using UnityEngine;

using Belsavel.LimitedTimeEvents;

namespace Belsavel.LimitedTimeEvents
{
    public class LimitedTimeEventManager
    {
		public Dictionary<int, ILimitedTimeEvent> activeEvents = new Dictionary<int, ILimitedTimeEvent>();
		public Dictionary<int, ILimitedTimeEvent> incomingEvents = new Dictionary<int, ILimitedTimeEvent>();
		public Dictionary<int, ILimitedTimeEvent> expiredWithDialogToShowEvents = new Dictionary<int, ILimitedTimeEvent>();

		private ILimitedTimeEventDelegate _delegate;

		/// <summary>
		/// Created on first access to Instance; every later access returns that same object.
		/// </summary>
		private static LimitedTimeEventManager _instance;
		public static LimitedTimeEventManager Instance
		{
			get
			{
				if(_instance == null)
				{
					_instance = new LimitedTimeEventManager();
				}
				
				return _instance;
			}
		}

		/// <summary>
		/// Replacing the delegate calls Cleanup on the old one first. Passing the same instance
		/// again skips Cleanup, so a live delegate is not torn down. Passing null cleans up the old
		/// delegate and leaves the manager with none.
		/// </summary>
		public void Configure(ILimitedTimeEventDelegate limitedTimeEventDelegate)
		{
			if(_delegate != null && !ReferenceEquals(_delegate, limitedTimeEventDelegate))
			{
				_delegate.Cleanup();
			}
			
			_delegate = limitedTimeEventDelegate;
		}

		// ----------start timer action callbacks ----------
		public void HandleTimerIconViewEndTimeReached(int eventId)
		{
			if(_delegate != null)
			{
				_delegate.HandleTimerIconViewEndTimeReached(eventId);
			}
		}

		public void HandleTimerIconViewHudIconTapped(int eventId)
		{
			if(_delegate != null)
			{
				_delegate.HandleTimerIconViewHudIconTapped(eventId);
			}
		}
		// ----------end timer action callbacks ----------

		public ILimitedTimeEvent EventWithId(int eventId)
		{
			// Works with or without a delegate. If no list was set, the factory's null-object list
			// answers and the result is null.
			return LimitedTimeEventListFactory.GetEventById(eventId);
		}

		public bool CanParticipateInEvent(ILimitedTimeEvent myEvent)
		{
			// The && short-circuits, so with no delegate the answer is false and no delegate call
			// is made.
			return _delegate != null && _delegate.CanParticipateInEvent(myEvent);
		}

		public bool IsEligibleForEvent(ILimitedTimeEvent myEvent)
		{
			return _delegate != null && _delegate.IsEligibleForEvent(myEvent);
		}


		public bool EventEnabledForCurrentUserLevel(ILimitedTimeEvent myEvent)
		{
			return _delegate != null && _delegate.EventEnabledForCurrentUserLevel(myEvent);
		}

		public bool CanCompleteEvent(ILimitedTimeEvent myEvent)
		{
			return _delegate != null && _delegate.CanCompleteEvent(myEvent);
		}

		public bool IsEventExpiredWithDialogToShow(int eventId)
		{
			return false;
		}

		public bool CanShowEventIcon(ILimitedTimeEvent myEvent)
		{
			return _delegate != null && _delegate.CanShowEventIcon(myEvent);
		}


		/// <summary>
		/// With no delegate, there is no active event to offer, so the result is null.
		/// </summary>
		public ILimitedTimeEvent ActiveEventUserCanParticipateIn()
		{
			if(_delegate != null)
			{
				return _delegate.ActiveEventUserCanParticipateIn();
			}
			
			return null;
		}

		public ILimitedTimeEvent ActiveEventUserIsEligibleFor()
		{
			if(_delegate != null)
			{
				return _delegate.ActiveEventUserIsEligibleFor();
			}
			
			return null;
		}

		public Dictionary<int, ILimitedTimeEvent> allEventsAndExpiredEvents()
		{
			return null;
		}

		public void ResetOnLogin()
		{
			// Order matters: the forced refresh reaches the delegate before its own ResetOnLogin
			// runs.
			RefreshEvent(true);
			if(_delegate != null)
			{
				_delegate.ResetOnLogin();
			}
		}
		
		public void RefreshEventsAndNoticeOnGameContextUpdate()
		{
			if(_delegate != null)
			{
				_delegate.RefreshEventsAndNoticeOnGameContextUpdate();
			}
		}
		
		/// <summary>
		/// forceUpdate is passed through as given; ResetOnLogin passes true.
		/// </summary>
		public void RefreshEvent(bool forceUpdate)
		{
			if(_delegate != null)
			{
				_delegate.RefreshEvents(forceUpdate);
			}
		}

		/// <summary>
		/// The seen state arrives here as a plain int, unlike UpdateEventProgress, which takes the
		/// enum.
		/// </summary>
		public void SendSeenStateChangeEventMessage(int eventId, int eventDialogSeenState)
		{
			if(_delegate != null)
			{
				_delegate.SendSeenStateChangeEventMessage(eventId, eventDialogSeenState);
			}
		}
		
		public void AddNoticeDialogForEvent(ILimitedTimeEvent myEvent, LimitedTimeEventNoticeType noticeType)
		{
			if(_delegate != null)
			{
				_delegate.AddNoticeDialogForEvent(myEvent, noticeType);
			}
		}
		
		public void OnEventNoticeOKButtonPressed(ILimitedTimeEvent myEvent)
		{
			if(_delegate != null)
			{
				_delegate.OnEventNoticeOKButtonPressed(myEvent);
			}
		}
		
		public void OnEventIntroDialogSeen(ILimitedTimeEvent myEvent)
		{
			if(_delegate != null)
			{
				_delegate.OnEventIntroDialogSeen(myEvent);
			}
		}
		
		public void OnEventMainDialogSeen(ILimitedTimeEvent myEvent)
		{
			if(_delegate != null)
			{
				_delegate.OnEventMainDialogSeen(myEvent);
			}
		}
		
		public void OnEventAlmostExpiredDialogSeen(ILimitedTimeEvent myEvent)
		{
			if(_delegate != null)
			{
				_delegate.OnEventAlmostExpiredDialogSeen(myEvent);
			}
		}
		
		public void OnEventExpiredDialogSeen(ILimitedTimeEvent myEvent)
		{
			if(_delegate != null)
			{
				_delegate.OnEventExpiredDialogSeen(myEvent);
			}
		}
		
		public void OnEventCompleteDialogSeen(ILimitedTimeEvent myEvent)
		{
			if(_delegate != null)
			{
				_delegate.OnEventCompleteDialogSeen(myEvent);
			}
		}

		public void AddLockedDialogForEvent(ILimitedTimeEvent myEvent)
		{
			if(_delegate != null)
			{
				_delegate.AddLockedDialogForEvent(myEvent);
			}
		}
		
		public void AddTaskCompleteDialogForEvent(ILimitedTimeEvent myEvent)
		{
			if (_delegate != null)
			{
				_delegate.AddTaskCompleteDialogForEvent(myEvent);
			}
		}
		
		public void AddEventCompleteDialogForEvent(ILimitedTimeEvent myEvent)
		{
			if(_delegate != null)
			{
				_delegate.AddEventCompleteDialogForEvent(myEvent);
			}
		}
		
		/// <summary>
		/// Takes the LimitedTimeEventDialogSeenState enum, the same type LimitedTimeEventProgress
		/// stores as bit flags.
		/// </summary>
		public void UpdateEventProgress(ILimitedTimeEvent myEvent, LimitedTimeEventDialogSeenState seenState)
		{
			if(_delegate != null)
			{
				_delegate.UpdateEventProgress(myEvent, seenState);
			}
		}
		
		public void UpdateEventHUD(bool forceUpdate)
		{
			if(_delegate != null)
			{
				_delegate.UpdateEventHUD(forceUpdate);
			}
		}
		
		public void HandleTaskCompletedInEvent(ILimitedTimeEvent myEvent)
		{
			if(_delegate != null)
			{
				_delegate.HandleTaskCompletedInEvent(myEvent);
			}
		}

		public void HandleEventCompleted(ILimitedTimeEvent myEvent)
		{
			if(_delegate != null)
			{
				_delegate.HandleEventCompleted(myEvent);
			}
		}

		/// <summary>
		/// As with the other queries, a missing delegate means the current task cannot be
		/// completed.
		/// </summary>
		public bool CanCompleteCurrentTaskOfEvent(ILimitedTimeEvent myEvent)
		{
			return _delegate != null && _delegate.CanCompleteCurrentTaskOfEvent(myEvent);
		}

		/// <summary>
		/// Takes an event id rather than an event object, like the timer callbacks.
		/// </summary>
		public void CollectEventCompletedRewards(int eventId)
		{
			if(_delegate != null)
			{
				_delegate.CollectEventCompletedRewards(eventId);
			}
		}
	}
}

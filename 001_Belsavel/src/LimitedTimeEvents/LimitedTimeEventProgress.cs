/*
 * Tracks a player's progress in one event: the current task index and which event dialogs have
 * been seen. Seen dialogs are bit flags packed into one int. Each dialog kind is tested with a
 * bitwise AND and recorded with a bitwise OR, and recording also stamps the current time.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.LimitedTimeEvents
{
	public class LimitedTimeEventProgress
	{
		private int _eventId;
		private int _eventDialogSeenFlag;
		private int _currentTaskIndex;
		private int _lastEventDialogSeenTime;
		
		public LimitedTimeEventProgress(LimitedTimeEventProgressMessage eventProgressMessage)
		{
			_eventId = eventProgressMessage.eventId;
			_eventDialogSeenFlag = eventProgressMessage.eventDialogSeenFlag;
			// The message's task id is stored as the current task index.
			_currentTaskIndex = eventProgressMessage.currentTaskId;
			_lastEventDialogSeenTime = eventProgressMessage.lastEventDialogSeenTime;
		}
		
		/// <summary>
		/// Starting progress for an event with no server record: task index 0, no dialogs seen and
		/// a seen time of zero.
		/// </summary>
		public LimitedTimeEventProgress(int eventId)
		{
			_eventId = eventId;
			_eventDialogSeenFlag = 0;
			_currentTaskIndex = 0;
			_lastEventDialogSeenTime = 0;
		}

		public int EventId
        {
            get { return _eventId; }
        }

		public int CurrentTaskIndex
        {
            get { return _currentTaskIndex; }
        }

		public int LastEventDialogSeenTime
        {
            get { return _lastEventDialogSeenTime; }
        }

		public int EventDialogSeenFlag
        {
            get { return _eventDialogSeenFlag; }
        }
		
		/// <summary>
		/// Moves to the next task by adding one to the index, so completing task 0 makes task 1
		/// current.
		/// </summary>
		public void FinishCurrentTask()
		{
			_currentTaskIndex += 1;
		}
		
		public bool HasSeenIntroDialog()
		{
			// The AND isolates one flag. If that flag had value 1 and the seen flags were 5
			// (binary 101), then 5 & 1 = 1 > 0, so the dialog counts as seen.
			return (_eventDialogSeenFlag & (int) LimitedTimeEventDialogSeenState.DialogSeenStateIntro) > 0;
		}
		
		public bool HasSeenCompleteDialog()
		{
			return (_eventDialogSeenFlag & (int) LimitedTimeEventDialogSeenState.DialogSeenStateComplete) > 0;
		}
		
		public bool HasSeenAlmostExpiredDialog()
		{
			return (_eventDialogSeenFlag & (int) LimitedTimeEventDialogSeenState.DialogSeenStateAlmostExpired) > 0;
		}
		
		public bool HasSeenExpiredDialog()
		{
			return (_eventDialogSeenFlag & (int) LimitedTimeEventDialogSeenState.DialogSeenStateExpired) > 0;
		}
		
		public void UpdateDialogSeenState(LimitedTimeEventDialogSeenState seenState)
		{
			// OR keeps earlier flags, so marking a dialog seen twice changes only the timestamp.
			_eventDialogSeenFlag |= (int) seenState;
			// TimeUtils.Now is cast to int to fit the stored seen time.
			_lastEventDialogSeenTime = (int) TimeUtils.Now;
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Core.ChangeEvents
{
	[Serializable]

	// A class that holds an ordered series of events
	// Events are uniquely defined by a typeKey, and have a unique change event version
	public class ChangeEventQueue : IEnumerable<IChangeEvent> 
	{
		private List<IChangeEvent> _queue;
		
		#region Construction
		protected ChangeEventQueue()
		{
			_queue = new List<IChangeEvent>();
		}
		
		
		// A queue based on a changeEventVersion
		public ChangeEventQueue(uint changeEventVersion) : this()
		{
			BaseChangeEventVersion = changeEventVersion;
		}
				
		// make a deep copy of the other queue
		public ChangeEventQueue(ChangeEventQueue otherQueue) : this(otherQueue.BaseChangeEventVersion)
		{
			if (otherQueue == null)
			{
				throw new Exception("Adding events from null queue");
			}
			// Copying renumbers the events from the other queue's base, and the events themselves
			// are shared, not cloned.
			AddEventsFromQueue(otherQueue);
		}
		#endregion
		
		#region Properties

		// The changeEventversion of the next added change event
		public uint NextChangeEventVersion 
		{
			get
			{
				if(IsEmpty)
				{
					return BaseChangeEventVersion;
				}
				// This assumes versions rise by one per event with the last being the highest, as
				// AddChangeEvent ensures.
				return _queue.GetLast().ChangeEventMessage.version + 1;
			}
		}

		// The changeEventVersion of the first event, or the version at creation if empty
		public uint BaseChangeEventVersion { get; private set; }

		// helper that returns the relevant version numbers of the events in the queue
		new public string VersionDescription
		{
			get 
			{
				if(IsEmpty)
				{
					return String.Format("(empty) v{0}", BaseChangeEventVersion);
				}
				return String.Format("v{0}-v{1}", _queue.GetFirst().ChangeEventMessage.version, _queue.GetLast().ChangeEventMessage.version);
			}
		}		

		public bool IsEmpty
		{
			get {
				return _queue.IsEmpty();
			}
		}
		#endregion
		
		#region Public API
		
		// Add ChangeEvent
		// The new change event will have a version number of the next increment
		public void AddChangeEvent(IChangeEvent changeEvent)
		{
			// This overwrites the version the event already carried, so re-adding an event
			// renumbers it.
			changeEvent.ChangeEventMessage.version = NextChangeEventVersion;
            AddChangeEventWithoutVersionChange(changeEvent);
		}
        
        public void AddChangeEventWithoutVersionChange(IChangeEvent changeEvent)
        {
			_queue.Add(changeEvent);
        }

		public void AddEventsFromQueue(ChangeEventQueue otherQueue)
		{
			foreach (var changeEvent in otherQueue)
			{
				AddChangeEvent(changeEvent);
			}
		}
		
		// Reset the queue based on a given version, moving forward in time.
		public void DiscardChangeEventsBeforeVersion(uint givenVersion)
		{
			// Events below the given version count as processed by the server. An empty result
			// rebases at the given version, so later adds continue from it.
			while(!IsEmpty && _queue[0].ChangeEventMessage.version < givenVersion)
			{
				_queue.RemoveAt(0);
			}
			if(IsEmpty)
			{
				BaseChangeEventVersion = givenVersion;
			}
			else
			{
				BaseChangeEventVersion = _queue[0].ChangeEventMessage.version;
			}
		}

		#endregion
		
		#region IEnumerable Implementation
		public IEnumerator<IChangeEvent> GetEnumerator()
		{
			foreach(IChangeEvent changeEvent in _queue)
			{
				// A null entry ends the enumeration, so events after it are skipped by copies and
				// merges.
				if(changeEvent == null)
				{
					yield break;
				}
				yield return changeEvent;
			}
			yield break;
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion
		
		public SelfDescribingProtobufMessage[] GetSelfDescribedMessageList()
		{
			var messageArray = new SelfDescribingProtobufMessage[_queue.Count];
			for (int msgIndex = 0; msgIndex < _queue.Count; msgIndex++)
			{
				messageArray[msgIndex] = new SelfDescribingProtobufMessage(_queue[msgIndex]);
			}
			return messageArray;
		}

		public IChangeEvent[] ToArray()
		{
			return _queue.ToArray();
		}
	}
}

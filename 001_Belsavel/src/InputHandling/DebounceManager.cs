/*
 * Records when a touch ends and lets callers ask whether the debounce delay has passed since then.
 * TouchUp stamps the time and runs every registered callback in list order, and HasDelayElapsed
 * compares the elapsed time with DebounceDelay.
 */
namespace Belsavel.InputHandling
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	
	public class DebounceManager : Singleton<DebounceManager>
	{
		public float DebounceDelay
		{
			get
			{
				return _baseDebounceDelay * DevicePerformanceScalar;
			}
			set
			{
				_baseDebounceDelay = value;
			}
		}
	
		private float DevicePerformanceScalar
		{
			get
			{
				return 1f;
			}
		}
		
		private float _lastTouchUpTime;
		private float _baseDebounceDelay = 0.3f;

		private List<Action> _debounceEvents = new List<Action>();
		
		public void AddDebounceEvent(Action action)
		{
			_debounceEvents.Add(action);
		}
		
		public void RemoveDebounceEvent(Action action)
		{
			_debounceEvents.Remove(action);
		}
		
		public void TouchUp()
		{
			_lastTouchUpTime = Time.time;
			
			for(int i = 0; i < _debounceEvents.Count; ++i)
			{
				_debounceEvents[i]();
			}
		}
		
		public bool HasDelayElapsed()
		{
			// The comparison is strict, so with the default 0.3 s delay a check made exactly 0.3 s
			// after TouchUp still returns false.
			return ((Time.time - _lastTouchUpTime) > DebounceDelay);
		}
	}
}

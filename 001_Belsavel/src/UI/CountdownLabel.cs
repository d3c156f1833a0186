using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// Shows the seconds left until a moment, on the label of the same object, counting down once
	/// a second.
	/// </summary>
	[RequireComponent(typeof(FontController))]
	public class CountdownLabel : MonoBehaviour
	{
		private FontController _label;
		private long _endTime;
		private long _shownTimeLeft = -1;
		private bool _running;
		private Action<long> _onUpdate;
		private Action _onComplete;

		/// <summary>
		/// Turns the seconds left into the label's text.
		/// </summary>
		public Func<int, string> TimeFormatter = TimeUtils.FormatInHMS;

		/// <summary>
		/// Starts counting down from timeLeft seconds. Each second the label is redrawn and onUpdate
		/// gets the seconds left; at zero onComplete is called once and the countdown stops. A null
		/// formatter keeps the current TimeFormatter.
		/// </summary>
		public void SetupCountdown(long timeLeft, Func<int, string> formatter = null, Action<long> onUpdate = null, Action onComplete = null)
		{
			if (formatter != null)
			{
				TimeFormatter = formatter;
			}

			_endTime = TimeUtils.Now + timeLeft;
			_onUpdate = onUpdate;
			_onComplete = onComplete;
			_shownTimeLeft = -1;
			_running = true;
			Tick();
		}

		public void SetupCountdown(long timeLeft, Action<long> onUpdate, Action onComplete = null)
		{
			SetupCountdown(timeLeft, null, onUpdate, onComplete);
		}

		/// <summary>
		/// Stops the countdown without calling its completion; the label keeps its last text.
		/// </summary>
		public void StopCountdown()
		{
			_running = false;
			_onUpdate = null;
			_onComplete = null;
		}

		void Update()
		{
			if (_running)
			{
				Tick();
			}
		}

		private void Tick()
		{
			long timeLeft = Math.Max(0, _endTime - TimeUtils.Now);
			if (timeLeft == _shownTimeLeft)
			{
				return;
			}

			_shownTimeLeft = timeLeft;
			if (_label == null)
			{
				_label = GetComponent<FontController>();
			}
			_label.text = TimeFormatter((int)timeLeft);

			if (_onUpdate != null)
			{
				_onUpdate(timeLeft);
			}

			if (timeLeft == 0 && _running)
			{
				Action onComplete = _onComplete;
				StopCountdown();
				if (onComplete != null)
				{
					onComplete();
				}
			}
		}
	}
}

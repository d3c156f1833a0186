/*
 * Sets a world event dialog's countdown to the time left before the message's end time, when the
 * dialog has a timer.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game.DisplayNotice
{
	public class AppDynamicWorldEventNoticeViewConfig
	{
		public AppDynamicWorldEventNoticeMessage message;
	}

	public class AppDynamicWorldEventNoticeView : MonoBehaviour
	{
		[SerializeField]
		CountdownLabel _timer = null;

		public void Configure (AppDynamicWorldEventNoticeViewConfig config)
		{
			AppDynamicWorldEventNoticeMessage message = config.message;

			if(_timer != null)
			{
				// For example, an endTime of 1000 with Now at 400 counts down 600; zero or less
				// leaves the timer unset.
				long t = message.endTime - TimeUtils.Now;
				if (t > 0)
				{
					_timer.SetupCountdown(t, TimeUtils.FormatDayOrHMSString);
				}
			}	
		}
	}
}

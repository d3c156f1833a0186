using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game.DisplayNotice {
	public class AppDynamicBasicNoticeViewConfig {
		public AppDynamicBasicNoticeMessage message;
	}
	
	public class AppDynamicBasicNoticeView : MonoBehaviour {
		[SerializeField]
		private CountdownLabel _timer;
		
		/// <summary>
		/// The timer is optional; when present it counts down to the message's end time, cast to
		/// long.
		/// </summary>
		public void Configure(AppDynamicBasicNoticeViewConfig config) {
			AppDynamicBasicNoticeMessage message = config.message;

			if (_timer != null) {
				_timer.SetupCountdown((long)message.endTime);
			}
		}
	}
}

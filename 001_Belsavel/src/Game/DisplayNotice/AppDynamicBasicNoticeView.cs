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
		/// The timer is optional; when present it counts down the seconds left until the message's
		/// end time.
		/// </summary>
		public void Configure(AppDynamicBasicNoticeViewConfig config) {
			AppDynamicBasicNoticeMessage message = config.message;

			if (_timer != null) {
				_timer.SetupCountdown(message.endTime - TimeUtils.Now);
			}
		}
	}
}

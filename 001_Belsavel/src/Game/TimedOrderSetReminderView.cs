using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    /// <summary>
    /// Counts down the order set's last minutes; the toaster goes away when they run out.
    /// </summary>
    public class TimedOrderSetReminderView : MonoBehaviour, IConfigurable<TimedOrderSetReminderViewConfig>
    {
        [SerializeField] private CountdownLabel _countdownLabel;

        private ITimedOrderSetReminderViewDelegate _delegate;

        public void Configure(TimedOrderSetReminderViewConfig config)
        {
            _delegate = config.Delegate;
            _countdownLabel.SetupCountdown(config.TimeLeft, TimeUtils.FormatInMS, null, _delegate.Dismiss);
        }

        public void OnActionPressed()
        {
            _delegate.PerformAction();
        }

        public void OnClosePressed()
        {
            _delegate.Dismiss();
        }
    }
}

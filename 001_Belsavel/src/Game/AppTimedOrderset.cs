using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// The "TimedOrderList" model: the user's current timed order set. Orderset is the set's
    /// message; OrdersetEntity reads and sets its timer and reads its reward.
    /// </summary>
    public class AppTimedOrderset : GameContextModel<AppTimedOrderSetMessage, AppTimedOrderset>
    {
        public AppTimedOrderSetMessage Orderset
        {
            get { return Data; }
        }

        public AppTimedOrderSetEntity OrdersetEntity
        {
            get { return new AppTimedOrderSetEntity(Data); }
        }

        /// <summary>
        /// The timer and reward of a timed order set, read from and written to its message. Times
        /// are those of TimeUtils.Now.
        /// </summary>
        public class AppTimedOrderSetEntity
        {
            private AppTimedOrderSetMessage _message;

            public AppTimedOrderSetEntity(AppTimedOrderSetMessage message)
            {
                _message = message;
            }

            public long Cooldown
            {
                get { return _message.AppTimerComponentMessage.cooldown; }
                set { _message.AppTimerComponentMessage.cooldown = value; }
            }

            public long Timeout
            {
                get { return _message.AppTimerComponentMessage.timeout; }
                set { _message.AppTimerComponentMessage.timeout = value; }
            }

            public long StartTime
            {
                get { return _message.AppTimerComponentMessage.startTime; }
            }

            public string LootEntryKey
            {
                get { return _message.rewardComponentMessage.lootEntryKey; }
            }
        }
    }
}

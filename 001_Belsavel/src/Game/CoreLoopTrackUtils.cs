using Belsavel.JalneLio;

namespace Belsavel.Game {
    /// <summary>
    /// Logs the steps of the core loop (opening a building, crafting, delivering ...) to the core
    /// loop tracker. Nothing is logged before Initialize has found the tracker, nor when it is not
    /// registered.
    /// </summary>
    public static class CoreLoopTrackUtils {
        private static JalneLioTracker _tracker;

        /// <summary>
        /// Call once the core loop tracker is registered with the logger.
        /// </summary>
        public static void Initialize() {
            CoreLoopTrackData data = S8Logger.Instance.GetTrackDataWithCategory<CoreLoopTrackData>(CoreLoopTracker.CAT_CORE_LOOP);
            _tracker = data != null ? data.Tracker : null;
        }

        public static void LogCore(string channel, string action, string viewName, string detail1 = "", string detail2 = "", string detail3 = "", string detail4 = "") {
            if (_tracker == null) {
                return;
            }

            CoreLoopTrackData data = _tracker.CreateTrackData<CoreLoopTrackData>();
            data.Channel = channel;
            data.Action = action;
            data.ViewName = viewName;
            data.Detail1 = detail1;
            data.Detail2 = detail2;
            data.Detail3 = detail3;
            data.Detail4 = detail4;
            data.Send();
        }
    }
}

using Belsavel.JalneLio;

namespace Belsavel.PerformanceTracking
{
    /// <summary>
    /// How long one uptime span lasted, with the data it was started with.
    /// </summary>
    public class UptimeTrackData : JalneLioTrackData
    {
        public string Key { get; set; }
        public string Data { get; set; }
        public long UptimeMilliSec { get; set; }
    }
}

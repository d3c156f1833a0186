using UnityEngine;
using StatsMonitoring;
using StatsMonitoring.Core;

namespace Belsavel.Core
{
    /// <summary>
    /// The stats overlay settings saved on the device, as enum values under the keys below. A
    /// setting never saved reads as null, so the overlay keeps its prefab's own value.
    /// </summary>
    public static class StatsMonitorDefaults
    {
        private const string kAlignmentKey = "StatsMonitorAlignment";
        private const string kStyleKey = "StatsMonitorStyle";
        private const string kModeKey = "StatsMonitorMode";

        public static Alignment? GetAlignment()
        {
            return PlayerPrefs.HasKey(kAlignmentKey) ? (Alignment?)PlayerPrefs.GetInt(kAlignmentKey) : null;
        }

        public static Style? GetStyle()
        {
            return PlayerPrefs.HasKey(kStyleKey) ? (Style?)PlayerPrefs.GetInt(kStyleKey) : null;
        }

        public static Mode? GetMode()
        {
            return PlayerPrefs.HasKey(kModeKey) ? (Mode?)PlayerPrefs.GetInt(kModeKey) : null;
        }
    }
}

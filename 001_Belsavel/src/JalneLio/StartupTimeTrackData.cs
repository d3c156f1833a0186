/*
 * Startup timing record: a key and load step name, elapsed milliseconds, and flags for first
 * launch and time-out. StartupTimeTracker turns it into five columns.
 */
using UnityEngine;
using Belsavel.Core;


namespace Belsavel.JalneLio
{
    public class StartupTimeTrackData : JalneLioTrackData
    {
        public string Key
        {
            get;
            set;
        }

        public string LoadStep
        {
            get;
            set;
        }

        public long StartupTimeMilliSec
        {
            get;
            set;
        }

        public bool IsFirstLaunch
        {
            get;
            set;
        }

        public bool TimedOut
        {
            get;
            set;
        }
    }
}

/*
 * Holds one dialog's name, show count, and average and maximum load times; PerformanceTracker
 * fills it from each DialogShowTimeMessage and sends it.
 */
namespace Belsavel.JalneLio
{
    public class DialogJalneLioTrackData : JalneLioTrackData
    {
        public string Name
        {
            get;
            set;
        }

        public int ShownCount
        {
            get;
            set;
        }

        public long AvgLoadTime
        {
            get;
            set;
        }

        public long MaxLoadTime
        {
            get;
            set;
        }

    }

}

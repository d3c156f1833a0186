using System.Diagnostics;

namespace Belsavel.PerformanceTracking
{
    /// <summary>
    /// A stopwatch that can start from a time already elapsed.
    /// </summary>
    public class S8Stopwatch
    {
        private Stopwatch _stopwatch = new Stopwatch();
        private long _initialElapsedMilliseconds;

        public S8Stopwatch()
        {
        }

        /// <summary>
        /// Stopped, showing the given time.
        /// </summary>
        public S8Stopwatch(long initialElapsedMilliseconds)
        {
            _initialElapsedMilliseconds = initialElapsedMilliseconds;
        }

        public long ElapsedMilliseconds
        {
            get { return _initialElapsedMilliseconds + _stopwatch.ElapsedMilliseconds; }
        }

        public bool IsRunning
        {
            get { return _stopwatch.IsRunning; }
        }

        public void Start()
        {
            _stopwatch.Start();
        }

        public void Stop()
        {
            _stopwatch.Stop();
        }
    }
}

/*
 * Holds one shared PerformanceFuzzyHandler and connects it to FPSServerTracker.OnSampleTaken.
 * GetInstance creates it lazily from the configured target frame rate. SetHandler swaps it in and
 * moves the subscription, so only the current handler receives samples.
 */
using Belsavel.Core;
using AppConstants = Belsavel.Core.AppConstants;

namespace Belsavel.PerformanceTracking
{
    public class PerformanceHandlerFactory
    {
        private static PerformanceFuzzyHandler _performanceHandler;

        public static PerformanceFuzzyHandler GetInstance()
        {
            if (_performanceHandler == null)
            {
                int targetFrameRate = GameContextModel<AppConstants.ISharedConstants, 
                        AppConstants.SharedConstants>.Instance.TargetFrameRate;
                _performanceHandler = new PerformanceFuzzyHandler(targetFrameRate);
                FPSServerTracker.OnSampleTaken += _performanceHandler.UpdateOnTrackPerformance;
            }
            return _performanceHandler;
        }

        public static void SetHandler(PerformanceFuzzyHandler handler)
        {
            if (_performanceHandler != null)
            {
                // Unsubscribes the old handler first so it stops receiving samples.
                FPSServerTracker.OnSampleTaken -= _performanceHandler.UpdateOnTrackPerformance;
            }
            // reset
            _performanceHandler = handler;

            FPSServerTracker.OnSampleTaken += _performanceHandler.UpdateOnTrackPerformance;
        }
    }
}

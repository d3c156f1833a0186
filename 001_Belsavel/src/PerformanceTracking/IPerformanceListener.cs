/*
 * Performance tiers, plus a listener told of changes between tiers along with a tracking priority
 * and the tiers it covers.
 */
using System.Collections.Generic;

namespace Belsavel.PerformanceTracking
{
    public enum PerformanceTier
    {
        /// <summary>
        /// The values rise from 20 to 60 in steps of 10, so tiers compare with &lt; and &gt; in
        /// order from DEGENERATE to ULTRA.
        /// </summary>
        DEGENERATE = 20,
        LOW = 30, MEDIUM = 40, HIGH = 50, ULTRA = 60
    }

    public interface IPerformanceListener
    {
        void UpdateOnTierChange(PerformanceTier lastTier, PerformanceTier newTier);
        int TrackingPriority();
        IEnumerable<PerformanceTier> GetTiers();
    }
}

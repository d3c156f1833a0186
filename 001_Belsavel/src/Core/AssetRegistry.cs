/*
 * Runs the prefab preload step of startup. Initialize reads the preload map, adds up every copy to
 * be pooled and starts one coroutine per preload list. Each coroutine waits for its list's delay,
 * then asks the object pool for each entry in turn, pausing between entries so the pooling is
 * spread over the list's amortize time. Each pool callback lowers the shared pending count.
 * Load-time tracking for the step ends when that count reaches zero, or at once if nothing was to
 * be loaded.
 */
using System.Collections;
using UnityEngine;
using Belsavel.Core.Initialization;
using Belsavel.PerformanceTracking;

namespace Belsavel.Core
{
    /// <summary>
    /// Registers in the object pool the prefabs that the "PrefabPreloadInfoMap" model lists for
    /// preloading; this is the prefab preload step of the start. Each list waits its delay, then
    /// its prefabs are pooled one after another, spread over its amortize time.
    /// </summary>
    public class AssetRegistry : Singleton<AssetRegistry>
    {
        /// <summary>
        /// The number of copies requested but not yet reported back. Initialize raises it and
        /// HandlePrefabPooled lowers it.
        /// </summary>
        private int _pendingPrefabLoads;

        /// <summary>
        /// The step's time runs until every copy asked for has been pooled or has failed.
        /// </summary>
        public void Initialize()
        {
            PrefabPreloadMapMessage preloadMap = GameContextModel<PrefabPreloadMapMessage, PrefabPreloadInfoMap>.Instance.Data;
            if (PerformanceTracker.PerfTracker != null)
            {
                PerformanceTracker.PerfTracker.StartLoadTimeComponentTracking(LoadTimeTracker.LoadTimeComponents.PrefabPreload);
            }

            if (preloadMap != null)
            {
                foreach (PrefabPreloadInfoMessage preloadInfo in preloadMap.data.Values)
                {
                    if (preloadInfo == null || preloadInfo.preloadedPrefabEntries == null)
                    {
                        continue;
                    }
                    foreach (PreloadedPrefabEntryMessage entry in preloadInfo.preloadedPrefabEntries)
                    {
                        if (IsPreloaded(entry))
                        {
                            // Counts copies, not entries: an entry asking for 3 copies adds 3. The
                            // coroutine uses the same IsPreloaded test, so only entries it will
                            // request are counted.
                            _pendingPrefabLoads += entry.preloadedAmount;
                        }
                    }
                    StartCoroutine(PreloadPrefabs(preloadInfo));
                }
            }

            // With no map, or no valid entries, the count stays 0 and no callback will come to end
            // the tracking, so it ends here.
            if (_pendingPrefabLoads == 0)
            {
                EndPrefabPreloadTracking();
            }
        }

        private IEnumerator PreloadPrefabs(PrefabPreloadInfoMessage preloadInfo)
        {
            yield return new WaitForSeconds(preloadInfo.delayMiliseconds / 1000f);

            PreloadedPrefabEntryMessage[] entries = preloadInfo.preloadedPrefabEntries;
            // The divisor counts every entry, including ones skipped below. For example, 500 ms
            // spread over 4 entries gives 0.125 s between entries.
            float secondsBetweenEntries = preloadInfo.amortizeOverMiliseconds / 1000f / entries.Length;
            for (int i = 0; i < entries.Length; i++)
            {
                if (!IsPreloaded(entries[i]))
                {
                    continue;
                }
                PrefabPooler.PoolPrefab(entries[i].prefabName, entries[i].preloadedAmount, HandlePrefabPooled, PrefabPooler.kObjectPoolLimit, entries[i].poolKey);
                // A zero amortize time gives no waits, so the whole list is pooled in a single
                // frame.
                if (secondsBetweenEntries > 0f)
                {
                    yield return new WaitForSeconds(secondsBetweenEntries);
                }
            }
        }

        private static bool IsPreloaded(PreloadedPrefabEntryMessage entry)
        {
            return entry != null && !string.IsNullOrEmpty(entry.prefabName) && entry.preloadedAmount > 0;
        }

        /// <summary>
        /// Every report lowers the count whether or not it succeeded, so failed loads still let the
        /// step finish.
        /// </summary>
        private void HandlePrefabPooled(string prefabName, bool success)
        {
            _pendingPrefabLoads--;
            if (_pendingPrefabLoads == 0)
            {
                EndPrefabPreloadTracking();
            }
        }

        private void EndPrefabPreloadTracking()
        {
            if (PerformanceTracker.PerfTracker != null)
            {
                PerformanceTracker.PerfTracker.EndLoadTimeComponentTracking(LoadTimeTracker.LoadTimeComponents.PrefabPreload, TrackingKey.kLoadTrackingKey.Key);
            }
        }
    }
}

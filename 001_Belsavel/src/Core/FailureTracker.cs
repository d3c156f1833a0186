/*
 * Counts prefab load failures reported through PrefabLoader.LoadFailed, both per prefab name and
 * in total, and queues a single change event the first time either count passes its configured
 * threshold. Start creates the per-name dictionary and subscribes, and OnDestroy unsubscribes. All
 * counters and the once-only flag are static and shared by every instance, but each Start replaces
 * the dictionary while the total count carries on.
 */
using System.Collections.Generic;
using Belsavel.Core.ChangeEvents;
using UnityEngine;

namespace Belsavel.Core
{
    public class FailureTracker : MonoBehaviour
    {
        /// <summary>
        /// Once cleared below it is never set back to true in this class, so only the first
        /// threshold crossing queues an event.
        /// </summary>
        private static bool _prefabLoaderFailIsUntracked = true;
        private const string kPrefabLoaderFailEventKey = "prefabLoaderFailure";
        
        private static int _numPrefabLoaderErrors;
        private static Dictionary<string, int> _failedPrefabsDictionary;

        public void Start()
        {
            _failedPrefabsDictionary = new Dictionary<string, int>();
            PrefabLoader.LoadFailed += TryTrackPrefabLoaderFail;
        }

        public void OnDestroy()
        {
            PrefabLoader.LoadFailed -= TryTrackPrefabLoaderFail;
        }

        public void TryTrackPrefabLoaderFail(object sender, PrefabLoaderFailureEventArgs eventArgs)
        {
            if (_failedPrefabsDictionary.ContainsKey(eventArgs.prefabName))
            {
                _failedPrefabsDictionary[eventArgs.prefabName]++;
            }
            else
            {
                _failedPrefabsDictionary.Add(eventArgs.prefabName, 1);
            }

            ++_numPrefabLoaderErrors;

            // Both tests are strictly greater-than: with a distinct threshold of 3, the fourth
            // different failing prefab name triggers the event.
            bool shouldSendDistinctErrorValue = _failedPrefabsDictionary.Count > GameContextModel<AppConstants.ISharedConstants, 
                    AppConstants.SharedConstants>.Instance.DistinctPrefabLoadFailureTrackingThreshold;
            bool shouldSendTotalFailValue = _numPrefabLoaderErrors > GameContextModel<AppConstants.ISharedConstants, 
                    AppConstants.SharedConstants>.Instance.TotalPrefabLoadFailureTrackingThreshold;

            if (_prefabLoaderFailIsUntracked)
            {
                if (shouldSendTotalFailValue || shouldSendDistinctErrorValue)
                {
                    _prefabLoaderFailIsUntracked = false;
                    
                    TrackerChangeEventMessage msg = new TrackerChangeEventMessage();
                    msg.key = kPrefabLoaderFailEventKey;
                    // The value is the prefab whose failure crossed a threshold, which need not be
                    // the first prefab that failed.
                    msg.value = eventArgs.prefabName;

                    ChangeEventController.Instance.AddChangeEvent(msg);
                }
            }
        }
    }
}

/*
 * Records how long load steps take, keeps each result in a queue for a later FlushData, and sends
 * it straight away through S8Logger under the startup time category. A timer that completes
 * normally reaches the queue through OnTimerComplete. EndTimerWithOverrideData stops a component's
 * timer itself, relabels the record with a step name, puts the component name in the subcategory,
 * and then raises GameLoadingStepCompleted. Turning tracking off drops whatever is still queued. A
 * PlayerPrefs flag decides whether a record counts as a first launch.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.PerformanceTracking.ChangeEvents;
using Belsavel.JalneLio;
using UnityEngine;

namespace Belsavel.PerformanceTracking
{
    public class LoadTimeTracker : TimeTracker
    {
        /// <summary>
        /// The first AddLoadTimeData call on a device sets this flag, so only that single record is
        /// marked first launch; later records in the same session are not.
        /// </summary>
        private const string kHasLaunchedBeforeKey = "HasLaunchedBefore";
        private const string kStartupTimeCategory = "com.belsavel.prod.startup_time";

        [SerializeField, ReadOnly]
        private List<LoadTimeEventMessage> _queuedServerData = new List<LoadTimeEventMessage>();
        private bool _printLoadTimeDataToConsole = false;

        public enum LoadTimeComponents
        {
            InitializeManagersBeforeLogin,
            InitializeManagers, 
            CacheLoader,
            ChangeEventControllerSetup,
            HandleLoginSuccess,
            CallLoginAndFinishSharedInit,
            PrefabPreload,
            FeaturePreload,
            FeaturesFinishedLoading,
            NotifyObserversOnLevelLoad
        }

        public struct LoadTimeOverrideData
        {
            public string LoadStepIdentifier;
            public string LoadComponentIdentifier;
            public long ElapsedTime;
        }
        
        public delegate void GameLoadingStepCompletedCallback(LoadTimeOverrideData trackData);

        public static event GameLoadingStepCompletedCallback GameLoadingStepCompleted;
        
        /// <summary>
        /// Returns false and changes nothing when CanEndTimer rejects the key. The key is the enum
        /// name, so the timer must have been started under that same string.
        /// </summary>
        public bool EndTimerWithOverrideData(LoadTimeComponents loadComponentIdentifier, string loadStepIdentifier)
        {
            string key = loadComponentIdentifier.ToString();
            if (!CanEndTimer(key))
            {
                return false;
            }
            
            LoadTimeOverrideData overrideData = new LoadTimeOverrideData();
            overrideData.LoadStepIdentifier = loadStepIdentifier;
            overrideData.LoadComponentIdentifier = key;
            // Read before Stop, so the event's ElapsedTime can differ slightly from the
            // ElapsedMilliseconds value recorded just below.
            overrideData.ElapsedTime = ElapsedTimeForKey(key);

            _timers[key].Stop();

            OnTimerCompleteOverrideData(key, _timers[key].ElapsedMilliseconds, false, overrideData);

            // Raised only after the record has been queued and sent.
            if (GameLoadingStepCompleted != null)
            {
                GameLoadingStepCompleted(overrideData);
            }
            
            return true;
        }

        public override void EnableTimeTracking(bool enabled)
        {
            base.EnableTimeTracking(enabled);
            if (!enabled)
            {
                // Records queued while enabled are dropped here rather than kept for a later
                // flush.
                _queuedServerData.Clear();
            }
        }

        public bool HasData()
        {
            return _queuedServerData.Count > 0;
        }

        public void AddLoadTimeData(string key, long timePassedMilliSec, bool timedOut = false, 
                LoadTimeOverrideData endTrackingOverrideData = default (LoadTimeOverrideData))
        {
            bool isFirstLaunch = false;
            if (!PlayerPrefsX.GetBool(kHasLaunchedBeforeKey))
            {
                PlayerPrefsX.SetBool(kHasLaunchedBeforeKey, true);
                isFirstLaunch = true;
            }

            // A default override struct has null strings, so a normal completion keeps the timer
            // key and an empty subcategory.
            bool usingStepOverride = !string.IsNullOrEmpty(endTrackingOverrideData.LoadStepIdentifier);
            bool usingSubCategoryOverride = !string.IsNullOrEmpty(endTrackingOverrideData.LoadComponentIdentifier);
            
            // Example: ending CacheLoader with step "stepA" gives trackingKey "stepA" and
            // subCategory "CacheLoader".
            string trackingKey = usingStepOverride ? endTrackingOverrideData.LoadStepIdentifier : key;
            string subCategory = usingSubCategoryOverride ? endTrackingOverrideData.LoadComponentIdentifier : 
                    string.Empty;
            
            LoadTimeEventMessage dataToQueue = new LoadTimeEventMessage(trackingKey, timePassedMilliSec, 
                    timedOut, isFirstLaunch, subCategory);
            _queuedServerData.Add(dataToQueue);
            // The stored timer is replaced under the original timer key, not the tracking key,
            // with a new S8Stopwatch built from the elapsed milliseconds.
            _timers[key] = new S8Stopwatch(timePassedMilliSec);
            TrackLoadTimeWithS8Logger(trackingKey, timePassedMilliSec, timedOut, isFirstLaunch, subCategory);
        }

        private void TrackLoadTimeWithS8Logger(string key, long timePassedMilliSec, bool timedOut, bool isFirstLaunch, 
                string subcategory)
        {
            StartupTimeTrackData trackData =
                    S8Logger.Instance.GetTrackDataWithCategory<StartupTimeTrackData>(
                            kStartupTimeCategory);

            // With no track data for the category nothing is sent, but the record is still in the
            // queue.
            if (trackData != null)
            {
                trackData.Key = key;
                trackData.LoadStep = subcategory;
                trackData.StartupTimeMilliSec = timePassedMilliSec;
                trackData.TimedOut = timedOut;
                trackData.IsFirstLaunch = isFirstLaunch;

                trackData.Send();
            }
        }
        /// <summary>
        /// Copies, then clears, so each record is returned once; gives an empty array when nothing
        /// is queued.
        /// </summary>
        public LoadTimeEventMessage[] FlushData()
        {
            var serverData = new LoadTimeEventMessage[_queuedServerData.Count];
            _queuedServerData.CopyTo(serverData);
            _queuedServerData.Clear();
            
            return serverData;
        }

        protected override void OnTimerComplete(string key, long timeElapsed, bool timedOut)
        {
            base.OnTimerComplete(key, timeElapsed, timedOut);
            AddLoadTimeData(key, timeElapsed, timedOut);
        }
        
        private void OnTimerCompleteOverrideData(string key, long timeElapsed, bool timedOut, 
                LoadTimeOverrideData endTrackingOverrideData)
        {
            // Calls the base method directly rather than the override, so the record is added only
            // once, with the override data.
            base.OnTimerComplete(key, timeElapsed, timedOut);
            AddLoadTimeData(key, timeElapsed, timedOut, endTrackingOverrideData);
        }
    }
}

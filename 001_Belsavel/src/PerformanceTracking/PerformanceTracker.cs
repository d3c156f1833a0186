/*
 * Coordinates a set of performance tracker components on one persistent GameObject and turns their
 * samples into analytics events. Awake obtains the components, subscribes to game-context updates,
 * applies the inspector start state, then publishes itself through PerfTracker.
 * EnablePerformanceTracking switches the object and every sub-tracker together; a transition to
 * enabled subscribes TrackData to ChangeEventController.OnWillSendChangeEvents. Each time that
 * event fires, TrackData flushes the trackers, copies each non-null message into track data
 * fetched by category from S8Logger, sends it, and raises OnPerformanceDataFlushed. The graphics
 * methods at the end give direct access to the FPS and stall trackers.
 */
using UnityEngine;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.AppConstants;
using Belsavel.Core;
using Belsavel.JalneLio;
using System.Collections.Generic;
using Belsavel.PerformanceTracking.ChangeEvents;
using System;

namespace Belsavel.PerformanceTracking
{
    public class PerformanceTracker : MonoBehaviour
    {
        /// <summary>
        /// Feature name checked with AppVersions in both CanTrackData and TrackData. Without
        /// support, the diagnostics tracker is neither consulted nor flushed.
        /// </summary>
        private static string kPerfDiagnosticsTrackingName = "PerformanceDiagnosticsTracking";
        /// <summary>
        /// Starts with an empty delegate so the call at the end of TrackData works even with no
        /// subscribers.
        /// </summary>
        public static event Action OnPerformanceDataFlushed = delegate{};
        /// <summary>
        /// Static backing field for PerfTracker. Each Awake overwrites it, so the last awakened
        /// instance wins.
        /// </summary>
        private static PerformanceTracker _performanceTracker;

        [SerializeField]
        private bool _enableTrackingOnAwake = false;
        /// <summary>
        /// Last applied state. It starts false, so enabling on Awake is a real transition, while
        /// disabling on Awake only re-syncs the sub-trackers.
        /// </summary>
        private bool _isTrackingEnabled = false;

        public static PerformanceTracker PerfTracker {
           get {
              return _performanceTracker;
           }
           // DontDestroyOnLoad keeps the assigned tracker's object alive across scene loads.
           set {
              _performanceTracker = value;
              DontDestroyOnLoad(_performanceTracker);
           }
        }

        // Client FPS tracker instance
        public FPSTracker FPSLocalTracker {
            get;
            private set;
        }

        // FPS tracker that sends data to the server
        public FPSServerTracker FPSServerTracker {
            get;
            private set;
        }

        // Stall tracker that sends data to the server
        public StallServerTracker StallServerTracker {
            get;
            private set;
        }

        public PerformanceDiagnosticsServerTracker PerformanceDiagnosticsServerTracker {
            get;
            private set;
        }

        public DownloadServerTracker DownloadServerTracker {
            get;
            private set;
        }
    
        public LoadTimeTracker LoadTimeTracker {
            get;
            private set;
        }

        public ConnectionErrorTracker ConnectionErrorTracker {
            get;
            private set;
        }

        public DialogShowTimeTracker DialogShowTimeTracker {
            get;
            private set;
        }

        public UptimeTracker UptimeTracker {
            get;
            private set;
        }

        /// <summary>
        /// The components must exist before EnablePerformanceTracking runs, since it calls into
        /// each one. PerfTracker is set last so other code sees a fully set-up instance.
        /// </summary>
        private void Awake()
        {
            // Matched by the removal in OnDestroy.
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;

            // create components
            FPSLocalTracker = gameObject.GetOrAddComponent<FPSTracker>();
            FPSServerTracker = gameObject.GetOrAddComponent<FPSServerTracker>();
            StallServerTracker = gameObject.GetOrAddComponent<StallServerTracker>();
            PerformanceDiagnosticsServerTracker = gameObject.GetOrAddComponent<PerformanceDiagnosticsServerTracker>();
            DownloadServerTracker = gameObject.GetOrAddComponent<DownloadServerTracker>();
            LoadTimeTracker = gameObject.GetOrAddComponent<LoadTimeTracker>();
            ConnectionErrorTracker = gameObject.GetOrAddComponent<ConnectionErrorTracker>();
            DialogShowTimeTracker = gameObject.GetOrAddComponent<DialogShowTimeTracker>();
            UptimeTracker = gameObject.GetOrAddComponent<UptimeTracker>();

            EnablePerformanceTracking(_enableTrackingOnAwake);
            PerfTracker = this;
        }

        /// <summary>
        /// Removes both static subscriptions so the static events hold no reference to a destroyed
        /// component. Removing a handler that was never added has no effect.
        /// </summary>
        void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
            ChangeEventController.OnWillSendChangeEvents -= TrackData;
        }

        /// <summary>
        /// Only updates that include the AppConstants key, and only once SharedConstants is
        /// available, change the tracking state. For example, a new AppConstants with
        /// IsPerformanceTrackingEnabled false disables everything, while updates to other keys are
        /// ignored.
        /// </summary>
        private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            if (!updatedKeys.ContainsKey("AppConstants") || !SharedConstants.IsAvailable())
                return;
            EnablePerformanceTracking(SharedConstants.Instance.IsPerformanceTrackingEnabled);
        }

        /// <summary>
        /// The active state and the event subscription change only on a real transition. The
        /// sub-tracker setters below run on every call, so repeating the same value re-applies it
        /// to each tracker.
        /// </summary>
        public void EnablePerformanceTracking(bool enabled)
        {
            if (_isTrackingEnabled != enabled)
            {
                // Deactivating the GameObject stops Update on every component attached to it,
                // including the sub-trackers.
                gameObject.SetActive(enabled);
                _isTrackingEnabled = enabled;
                if (enabled)
                    StartTracking();
                else
                    StopTracking();
            }

            FPSServerTracker.SetEnableFPSTracking(enabled);
            StallServerTracker.SetEnableTracking(enabled);
            PerformanceDiagnosticsServerTracker.SetEnableTracking(enabled);
            DownloadServerTracker.SetEnableTracking(enabled);
            FPSLocalTracker.SetEnableFPSTracking(enabled);

            LoadTimeTracker.EnableTimeTracking(enabled);
            DialogShowTimeTracker.EnableTimeTracking(enabled);
            UptimeTracker.EnableTimeTracking(enabled);
        }

        // Component performance tracking methods
        public void StartLoadTimeComponentTracking(LoadTimeTracker.LoadTimeComponents loadComponentIdentifier)
        {
            LoadTimeTracker.StartTimer(loadComponentIdentifier.ToString());
        }

        /// <summary>
        /// Ending hands LoadTimeTracker the enum and the step identifier rather than a string key.
        /// </summary>
        public void EndLoadTimeComponentTracking(LoadTimeTracker.LoadTimeComponents loadComponentIdentifier, string loadStepIdentifier)
        {
            LoadTimeTracker.EndTimerWithOverrideData(loadComponentIdentifier, loadStepIdentifier);
        }

        /// <summary>
        /// Dispatches by key type: dialog timers are keyed by data alone, load timers by the key's
        /// Key, and uptime timers by both. Any other type returns false.
        /// </summary>
        public bool StartTrackingKey(TrackingKey trackingKey, string data = "")
        {
            switch (trackingKey.Type)
            {
                case TrackingKey.KeyType.DialogShowTime:
                    return DialogShowTimeTracker.StartTimer(data);
                case TrackingKey.KeyType.LoadTime:
                    return LoadTimeTracker.StartTimer(trackingKey.Key);
                case TrackingKey.KeyType.Uptime:
                    return UptimeTracker.StartTimerWithKeyAndData(trackingKey.Key, data);
            }
            return false;
        }

        /// <summary>
        /// Only dialog and load-time keys are answered. Uptime and any other type return 0, the
        /// same value as no elapsed time.
        /// </summary>
        public float ElapsedTimeForKey(TrackingKey trackingKey, string data = "")
        {
            switch(trackingKey.Type)
            {
                case TrackingKey.KeyType.DialogShowTime:
                    return DialogShowTimeTracker.ElapsedTimeForKey(data);
                case TrackingKey.KeyType.LoadTime:
                    return LoadTimeTracker.ElapsedTimeForKey(trackingKey.Key);

            }
            return 0;
        }

        /// <summary>
        /// Must receive the same key and data used at start, since dialog timers are found by data
        /// and uptime timers by key plus data.
        /// </summary>
        public bool EndTrackingKey(TrackingKey trackingKey, string data = "")
        {
            switch (trackingKey.Type)
            {
                case TrackingKey.KeyType.DialogShowTime:
                    return DialogShowTimeTracker.EndTimer(data);
                case TrackingKey.KeyType.LoadTime:
                    return LoadTimeTracker.EndTimer(trackingKey.Key);
                case TrackingKey.KeyType.Uptime:
                    return UptimeTracker.EndTimerWithKeyAndData(trackingKey.Key, data);
            }
            return false;
        }

        /// <summary>
        /// Removing the handler first keeps exactly one subscription; without it, a second += would
        /// make TrackData run twice per send.
        /// </summary>
        public void StartTracking()
        {
            StopTracking();
            ChangeEventController.OnWillSendChangeEvents += TrackData;
        }

        /// <summary>
        /// Has no effect when TrackData is not subscribed.
        /// </summary>
        public void StopTracking()
        {
            ChangeEventController.OnWillSendChangeEvents -= TrackData;
        }

        /// <summary>
        /// Short-circuits on the first source with pending data. A due disk-space report also
        /// counts, and diagnostics count only when the feature is supported.
        /// </summary>
        private bool CanTrackData()
        {
            return FPSServerTracker.HasData()
                || LoadTimeTracker.HasData()
                || StallServerTracker.HasData()
                || DialogShowTimeTracker.HasData()
                || UptimeTracker.HasData()
                || ShouldTrackDiskSpace()
                || (AppVersions.Instance.SupportsFeature(kPerfDiagnosticsTrackingName) && PerformanceDiagnosticsServerTracker.HasData());
        }

        /// <summary>
        /// Skips the whole flush, including the OnPerformanceDataFlushed event, when CanTrackData
        /// finds nothing to report.
        /// </summary>
        private void TrackData()
        {
            if (!CanTrackData())
            {
                return;
            }

            // FPS, load-time and dialog data are flushed before any sending; the other trackers
            // are flushed in their own sections below.
            FPSSampleMessage fpsMessage = FPSServerTracker.FlushData();
            LoadTimeEventMessage[] loadTimeMessages = LoadTimeTracker.FlushData();
            DialogShowTimeMessage[] dialogShowTimeMessages = DialogShowTimeTracker.FlushData();

            if (fpsMessage != null)
            {
                // If S8Logger returns no track data for the category, the flushed message is not
                // sent.
                FPSClientTrackData trackData = S8Logger.Instance.GetTrackDataWithCategory<FPSClientTrackData>(FPSClientTracker.CAT_FRAME_RATE);
                if (trackData != null)
                {
                    trackData.fpsAvg = fpsMessage.fpsAvg;
                    trackData.fpsMin = fpsMessage.fpsMin;
                    trackData.fpsStdDeviation = fpsMessage.fpsStdDeviation;
                    trackData.fpsBuckets = fpsMessage.fpsBuckets;
                    trackData.fpsBucketTimes = fpsMessage.fpsBucketTimes;
                    trackData.fpsBucketCounts = fpsMessage.fpsBucketCounts;
                    trackData.Send();
                }
            }

            // stalls
            StallSampleMessage stallMessage = StallServerTracker.FlushData();
            // A null message means there is no stall data to report.
            if (stallMessage != null)
            {
                StallClientTrackData trackData = S8Logger.Instance.GetTrackDataWithCategory<StallClientTrackData>(StallClientTracker.CAT_STALLS);
                if (trackData != null)
                {
                    trackData.stalls = stallMessage.stalls;
                    trackData.stallsAverageTime = stallMessage.stallsAvg;
                    trackData.stallsMaxTime = stallMessage.stallsMax;
                    trackData.stallsTimeStdDeviation = stallMessage.stallsStdDeviation;
                    trackData.Send();
                }
            }

            // performance diagnostics.
            if (AppVersions.Instance.SupportsFeature(kPerfDiagnosticsTrackingName))
            {
                PerformanceDiagnosticsMessage performanceDiagnosticsMessage = PerformanceDiagnosticsServerTracker.FlushData();
                if (performanceDiagnosticsMessage != null)
                {
                    PerformanceDiagnosticsTrackData trackData = S8Logger.Instance.GetTrackDataWithCategory<PerformanceDiagnosticsTrackData>(PerformanceDiagnosticsTracker.CAT_PERF_DIAG);
                    if (trackData != null)
                    {
                        trackData.gameObjects = performanceDiagnosticsMessage.gameObjects;
                        trackData.activeGameObjects = performanceDiagnosticsMessage.activeGameObjects;
                        trackData.visibleVertices = performanceDiagnosticsMessage.visibleVertices;
                        trackData.visibleRenderers = performanceDiagnosticsMessage.visibleRenderers;
                        trackData.visibleMaterials = performanceDiagnosticsMessage.visibleMaterials;
                        trackData.visibleShaders = performanceDiagnosticsMessage.visibleShaders;
                        trackData.Send();
                    }
                }
            }

            // downloads
            DownloadSampleMessage downloadMessage = DownloadServerTracker.FlushData();
            if (downloadMessage != null)
            {
                DownloadClientTrackData trackData = S8Logger.Instance.GetTrackDataWithCategory<DownloadClientTrackData>(DownloadClientTracker.CAT_DOWNLOADS);
                if (trackData != null)
                {
                    trackData.bytesDownloaded = downloadMessage.bytesDownloaded;
                    // The download lists are converted to arrays for the track data fields, which
                    // DownloadClientTracker joins with commas.
                    trackData.filesDownloaded = downloadMessage.filesDownloaded.ToArray();
                    trackData.failedDownloads = downloadMessage.failedDownloads.ToArray();
                    trackData.Send();
                }
            }

            // dialog tracking
            if (dialogShowTimeMessages != null)
            {
                // One track data object is fetched and used for all dialog messages.
                Belsavel.JalneLio.DialogJalneLioTrackData trackData = S8Logger.Instance.GetTrackDataWithCategory<Belsavel.JalneLio.DialogJalneLioTrackData>(JalneLio.DialogJalneLioTracker.CAT_DIALOG_DATA);
                if (trackData != null)
                {

                    // Each message overwrites the same four fields and is sent before the next
                    // one. Two dialogs give two sends; an empty array gives none.
                    for (int i = 0; i < dialogShowTimeMessages.Length; ++i)
                    {
                        DialogShowTimeMessage dialogShowTimeMessage = dialogShowTimeMessages[i];
                        trackData.Name = dialogShowTimeMessage.name;
                        trackData.ShownCount = dialogShowTimeMessage.shownCount;
                        trackData.AvgLoadTime = dialogShowTimeMessage.avgTime;
                        trackData.MaxLoadTime = dialogShowTimeMessage.maxTime;
                        trackData.Send();
                    }
                
                }
            }
            // Uptime messages are already track data objects and are sent as they are, one Send
            // per entry.
            List<UptimeTrackData> uptimeMessages = UptimeTracker.FlushData();
            foreach (UptimeTrackData uptimeMessage in uptimeMessages )
            {
                uptimeMessage.Send();
            }

            // Evaluated again here, with the same interval test that CanTrackData used.
            if (ShouldTrackDiskSpace())
            {
                DiskSpaceTrackData trackData = S8Logger.Instance.GetTrackDataWithCategory<Belsavel.JalneLio.DiskSpaceTrackData>(JalneLio.DiskSpaceJalneLioTracker.CAT_DISK_SPACE_DATA);
                if (trackData != null)
                {
                    Dictionary<string, string> diskInfo = DeviceUtils.Instance.GetDiskInfo();
                    // Each space field is written only when the disk info has its key; otherwise
                    // it keeps the value this object already held.
                    if (diskInfo.ContainsKey("freeSpace"))
                        trackData.FreeSpace = diskInfo["freeSpace"];
                    if (diskInfo.ContainsKey("totalSpace"))
                        trackData.TotalSpace = diskInfo["totalSpace"];

                    // Unity Caching values: the space the cache currently occupies and the cache's
                    // maximum available disk space.
                    trackData.DownloadedContentTotalSize = UnityEngine.Caching.spaceOccupied;
                    trackData.TotalSpaceInCache = UnityEngine.Caching.maximumAvailableDiskSpace;

                    trackData.Send();
                    // The timestamp is stored only after a send. When no track data is returned,
                    // ShouldTrackDiskSpace stays true and keeps letting CanTrackData pass.
                    PlayerPrefsX.SetLong("diskSpaceTrackerTimestamp", TimeUtils.Now);
                }
            }

            // Raised after every flush that passed CanTrackData, even if some categories had no
            // track data.
            PerformanceTracker.OnPerformanceDataFlushed();
        }

        /// <summary>
        /// The interval comes from shared constants, in the units of TimeUtils.Now; zero or
        /// negative turns disk reports off. Example: interval 3600, last send 1000 and now 4700
        /// give 3700 ≥ 3600, so a report is due.
        /// </summary>
        bool ShouldTrackDiskSpace()
        {
            int diskSpaceTrackingInterval = SharedConstants.Instance.DiskSpaceTrackingInterval;
            if (diskSpaceTrackingInterval <= 0)
                return false;

            long previousDataSentTimestamp = PlayerPrefsX.GetLong("diskSpaceTrackerTimestamp");
            long timeElapsedSinceLastSend = TimeUtils.Now - previousDataSentTimestamp;
            return timeElapsedSinceLastSend >= diskSpaceTrackingInterval;
        }

        // Structs
        public struct GraphicsPerformanceTrackersEnabledStates
        {
            /// <summary>
            /// Snapshot of the runtime-changeable graphics settings: FPS tracking on/off, the FPS
            /// sample interval, and stall tracking on/off. GetGraphicsPerformanceTrackerStates
            /// reads it and SetGraphicsPerformanceTrackingEnabled applies it.
            /// </summary>
            public GraphicsPerformanceTrackersEnabledStates(bool fpsTrackerState, float fpsTimeBetweenSamples, bool stallTrackerState) {
                this.fpsTrackerState = fpsTrackerState;
                this.fpsTimeBetweenSamples = fpsTimeBetweenSamples;
                this.stallTrackerState = stallTrackerState;
            }

            public bool fpsTrackerState;
            public float fpsTimeBetweenSamples;
            public bool stallTrackerState;
            /// <summary>
            /// Both trackers on with a 0.5 sample interval; used by
            /// EnableAllGraphicsPerformanceTracking.
            /// </summary>
            public static readonly GraphicsPerformanceTrackersEnabledStates allEnabled = new GraphicsPerformanceTrackersEnabledStates(true, 0.5f, true);
        }

        /// <summary>
        /// Pairs the flushed FPS and stall messages; either may be null.
        /// </summary>
        public struct GraphicsPerformanceTrackerStats
        {
            public FPSSampleMessage fpsMessage;
            public StallSampleMessage stallMessage;

            public GraphicsPerformanceTrackerStats(FPSSampleMessage fpsMessage, StallSampleMessage stallMessage) {
                this.fpsMessage = fpsMessage;
                this.stallMessage = stallMessage;
            }

            /// <summary>
            /// Null messages contribute nothing, so with both null the result is an empty string.
            /// Each value sits on its own line, and the stall lines also end with commas.
            /// </summary>
            public override string ToString()
            {
                string fpsMessageString = string.Empty;
                if (fpsMessage != null)
                {
                    fpsMessageString = string.Format("fpsAvg: {0}\nfpsMin: {1}\nfpsStdDeviation: {2}\n", fpsMessage.fpsAvg, fpsMessage.fpsMin, fpsMessage.fpsStdDeviation);
                }

                string stallMessageString = string.Empty;
                if (stallMessage != null)
                {
                    stallMessageString = string.Format("stalls: {0},\nstallsAvg: {1},\nstallsMax: {2},\nstallsStdDeviation: {3}\n",
                                                            stallMessage.stalls, stallMessage.stallsAvg, stallMessage.stallsMax, stallMessage.stallsStdDeviation);
                }

                return fpsMessageString + stallMessageString;
            }
        }

        // Get the dynamically changeable states of the graphics performance components
        public GraphicsPerformanceTrackersEnabledStates GetGraphicsPerformanceTrackerStates() {
            // Reads the live values so a caller can restore them later through
            // SetGraphicsPerformanceTrackingEnabled.
            return new GraphicsPerformanceTrackersEnabledStates(FPSServerTracker.IsFPSTrackingEnabled, FPSServerTracker.timeBetweenSamples, StallServerTracker.IsTrackingEnabled);
        }

        // enable or disable all graphics performance tracking displays without reseting data
        public void SetGraphicsPerformanceTrackingEnabled(GraphicsPerformanceTrackersEnabledStates states) {
            // Only a changed interval triggers the disable step. For example, moving from 0.5 to
            // 1.0 with tracking on sets 1.0, disables, then re-enables. An unchanged interval just
            // applies the two flags.
            if (states.fpsTimeBetweenSamples != FPSServerTracker.timeBetweenSamples) {
                FPSServerTracker.timeBetweenSamples = states.fpsTimeBetweenSamples;

                // get tracker back into start state
                FPSServerTracker.SetEnableFPSTracking(false);
            }
            FPSServerTracker.SetEnableFPSTracking(states.fpsTrackerState);
            StallServerTracker.SetEnableTracking(states.stallTrackerState);
        }

        // enable of all the graphics peformance trackers
        public void EnableAllGraphicsPerformanceTracking() {
            // Also sets the interval to 0.5, so a different current interval goes through the
            // disable step first.
            SetGraphicsPerformanceTrackingEnabled(GraphicsPerformanceTrackersEnabledStates.allEnabled);
        }

        // reset all the tracking stats without enabling or disabling the trackers
        public void ResetAllGraphicsPerformanceTrackers() {
            // Covers only the FPS server and stall trackers; the local FPS, diagnostics, download
            // and timing trackers are untouched.
            FPSServerTracker.ResetTracking();
            StallServerTracker.ResetTracking();
        }

        // reset all stats and get the current stats
        public GraphicsPerformanceTrackerStats FlushGraphicsPerformanceTrackers() {
            // FPS is flushed before stalls, through the same FlushData calls that TrackData uses.
            return new GraphicsPerformanceTrackerStats(FPSServerTracker.FlushData(), StallServerTracker.FlushData());
        }
    }
}

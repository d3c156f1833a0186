/*
 * Unity component that drives a FeaturePreloader from inspector settings and forwards its progress
 * to UnityEvents. Start begins load-time tracking and fills the preloader with every
 * IProgressNotifier component found on the preloadedFeatures objects. It then subscribes to the
 * preloader's events and starts it; OnDestroy unsubscribes and empties it. Progress is published
 * both as a 0–1 float and as a percent string. On completion the FeaturePreload timing ends and
 * OnFeaturesFinishedLoading runs inside its own timed span.
 */
using UnityEngine;
using UnityEngine.Events;
using Belsavel.Core.Initialization;
using Belsavel.PerformanceTracking;


namespace Belsavel.Core.Initialization
{
   public class FeaturePreloadingBehaviour : MonoBehaviour
   {
      [System.Serializable]
      public class ProgressEvent : UnityEvent<float> {};

      [System.Serializable]
      public class ProgressPercentEvent : UnityEvent<string> {};
      
      [System.Serializable]
      public class LoadCompleteEvent : UnityEvent {};

      /// <summary>
      /// Percent the displayed string starts from; progress is scaled over the remaining range by
      /// GetProgressPercentString.
      /// </summary>
      public float forceStartingPercent = 0f;

      // Features whose progress notifier components the preloader tracks.
      [DisableInspectorOnPlay]
      public GameObject[] preloadedFeatures;
      
      // Change the Canvas using the preloader to display it's progress.
      [DisableInspectorOnPlay]
      public Canvas preloadCanvas;
      
      // Provides the progress of loading the features.
      public ProgressEvent OnFeatureProgressUpdated = new ProgressEvent();
      
      // Provides the progress of loading the features.
      public ProgressPercentEvent OnFeatureProgressPercentUpdated = new ProgressPercentEvent();
      
      // Triggered when loading features have finished.
      public LoadCompleteEvent OnFeaturesFinishedLoading = new LoadCompleteEvent();
      
      private FeaturePreloader _featurePreloader = new FeaturePreloader();
      
      private void Start() {
         if (PerformanceTracker.PerfTracker != null) {
            PerformanceTracker.PerfTracker.StartLoadTimeComponentTracking(LoadTimeTracker.LoadTimeComponents.FeaturePreload);
         }
         
         SetupFeaturePreloader();
         // Listeners are attached before StartListening because the preloader can complete during
         // that call when every feature is already loaded.
         AddEventListeners();
         _featurePreloader.StartListening();
      }

      private void OnDestroy() {
         RemoveEventListeners();
         CleanUpFeaturePreloader();
         _featurePreloader.StopListening();
      }

      private void SetupFeaturePreloader() {
         // Set the Canvas used to preload based on the inspector field.
         _featurePreloader.PreloadCanvas = preloadCanvas;
	      
         // Remove any listeners for previously set features.
         _featurePreloader.ClearProgressNotifiers();
	      
         // Add the initializable componenets using the feature objects provided via inspector.
         for (int i = 0; i < preloadedFeatures.Length; i++) {
            GameObject featureObject = preloadedFeatures[i];
            if (featureObject == null) {
               continue;
            }
	         
            // GetComponents returns every component on the object that implements the interface,
            // so one feature object can add several notifiers. Null entries and objects with no
            // notifiers are skipped.
            IProgressNotifier[] progressNotifiers = featureObject.GetComponents<IProgressNotifier>();
            if (progressNotifiers.Length == 0) {
               continue;
            }

            // An IProgressNotifier[] satisfies the IList parameter directly.
            _featurePreloader.AddProgressNotifiers(progressNotifiers);
         }
      }

      private void CleanUpFeaturePreloader() {
         _featurePreloader.PreloadCanvas = null;
         // Reset must run before ClearProgressNotifiers, because clearing is ignored while the
         // preloader is still marked as started.
         _featurePreloader.Reset();
         _featurePreloader.ClearProgressNotifiers();
      }
	   
      private void AddEventListeners() {
         _featurePreloader.ProgressUpdatedEvent += HandleProgressUpdatedEvent;
         _featurePreloader.ProgressCompleteEvent += HandleProgressCompleteEvent;
      }

      private void RemoveEventListeners() {
         _featurePreloader.ProgressUpdatedEvent -= HandleProgressUpdatedEvent;
         _featurePreloader.ProgressCompleteEvent -= HandleProgressCompleteEvent;
      }

      private void HandleProgressUpdatedEvent(IProgressNotifier progressNotifier) {
	      // The sender is the FeaturePreloader itself, so Progress here is the averaged total: for
	      // example, 0.5 with forceStartingPercent 20 shows "60 %".
	      OnFeatureProgressUpdated.Invoke(progressNotifier.Progress);
         OnFeatureProgressPercentUpdated.Invoke(progressNotifier.GetProgressPercentString(forceStartingPercent) + " %");
      }

      private void HandleProgressCompleteEvent(IProgressNotifier progressNotifier) {
         if (PerformanceTracker.PerfTracker != null) {
            PerformanceTracker.PerfTracker.EndLoadTimeComponentTracking(LoadTimeTracker.LoadTimeComponents.FeaturePreload, TrackingKey.kLoadTrackingKey.Key);
            // Ending FeaturePreload and starting FeaturesFinishedLoading around the Invoke below
            // times the synchronous work of the completion listeners on its own.
            PerformanceTracker.PerfTracker.StartLoadTimeComponentTracking(LoadTimeTracker.LoadTimeComponents.FeaturesFinishedLoading);
         }
         
	      OnFeaturesFinishedLoading.Invoke ();
	      
         if (PerformanceTracker.PerfTracker != null) {
            PerformanceTracker.PerfTracker.EndLoadTimeComponentTracking(LoadTimeTracker.LoadTimeComponents.FeaturesFinishedLoading, TrackingKey.kLoadTrackingKey.Key );  
         }
      }
      
      public bool IsProgressComplete() {
         // Delegates to the preloader's averaged progress, so this stays false until Start has
         // called StartListening.
         return _featurePreloader.IsProgressComplete();
      }
   }
}

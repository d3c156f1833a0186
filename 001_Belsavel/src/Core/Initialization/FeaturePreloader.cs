/*
 * Combines several IProgressNotifier sources into one averaged progress value and raises a single
 * completion once they are all done. Notifiers are collected first through the Add, Remove and
 * Clear methods, which are ignored once StartListening has run. StartListening subscribes to the
 * unfinished notifiers and checks for completion at once. When the average reaches 1, the
 * preloader raises ProgressCompleteEvent, destroys PreloadCanvas if one is set, unsubscribes from
 * everything and invokes the static AllFeaturesLoaded. Reset clears the started flag so the set
 * can be edited again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;


namespace Belsavel.Core.Initialization
{
   public class FeaturePreloader : IProgressNotifier {
      public event Action<IProgressNotifier> ProgressUpdatedEvent = delegate {};
      public event Action<IProgressNotifier> ProgressCompleteEvent = delegate {};
      /// <summary>
      /// Shared by all preloader instances; each one that completes invokes it.
      /// </summary>
      public static S8Event AllFeaturesLoaded = new S8Event();

      public float Progress {
         get
         {
            return TotalProgress;
         }
      }
      
      public Canvas PreloadCanvas {
         get;
         set;
      }

      public float TotalProgress {
         get
         {
            // Before StartListening the progress is 0, even if every notifier is already done.
            if (!_isStarted)
            {
               return 0;
            }
            
            // An empty set counts as finished, so StartListening with no notifiers completes at
            // once.
            if (_progressNotifiers.Count == 0)
            {
               return 1;
            }
            
            float cumulativeProgress = 0;
            foreach (IProgressNotifier progressNotifier in _progressNotifiers)
            {
               cumulativeProgress += progressNotifier.Progress;
            }

            // Plain average with equal weight: for example, notifiers at 1, 0.5 and 0 give 0.5.
            cumulativeProgress = cumulativeProgress / _progressNotifiers.Count;
            
            return cumulativeProgress;
         }
      }
      
      private bool _isStarted;
      
      private HashSet<IProgressNotifier> _progressNotifiers;

      public FeaturePreloader()
      {
         _progressNotifiers = new HashSet<IProgressNotifier>();
      }

      // NOTE: Call only after all your progress notifiers have been added.
      public void StartListening() {
         _isStarted = true;

         foreach (var progressNotifier in _progressNotifiers) {
            // Notifiers that are already finished are not subscribed; they get one progress update
            // and a breadcrumb here instead of later through HandleProgressCompleteEvent.
            if (progressNotifier.IsProgressComplete()) {
               HandleProgressUpdatedEvent(progressNotifier);
               CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Feature preloaded: {0}", progressNotifier.GetType().FullName));
               continue;
            }

            progressNotifier.ProgressUpdatedEvent += HandleProgressUpdatedEvent;
            progressNotifier.ProgressCompleteEvent += HandleProgressCompleteEvent;
         }

         // Completion may fire inside this call, so callers must attach their handlers to this
         // preloader's events before calling StartListening.
         CheckForFeaturesFinishedLoading();
      }

      public void StopListening() {
         foreach (var progressNotifier in _progressNotifiers) {
            progressNotifier.ProgressUpdatedEvent -= HandleProgressUpdatedEvent;
            progressNotifier.ProgressCompleteEvent -= HandleProgressCompleteEvent;
         }
      }
      
      public void Reset() {
         // Clearing the started flag is what lets ClearProgressNotifiers and the Add methods work
         // again afterwards.
         _isStarted = false;
         StopListening();
      }
      
      private void CleanUpPreloadUI() {
         if (PreloadCanvas == null)
         {
            return;
         }
         
         GameObject.Destroy(PreloadCanvas.gameObject);
      }

      private void CheckForFeaturesFinishedLoading() {
         if (TotalProgress < 1) {
            return;
         }
         
         ProgressCompleteEvent(this);
         CleanUpPreloadUI();
         StopListening();
         AllFeaturesLoaded.Invoke();
      }

      // Call before calling 'StartListening'
      public void AddProgressNotifier(IProgressNotifier progressNotifier) {
         if (_isStarted)
         {
            return;
         }
         
         if (progressNotifier == null) {
            return;
         }

         // HashSet storage means that adding the same notifier twice keeps one entry, so it is
         // counted once in the average.
         _progressNotifiers.Add(progressNotifier);
      }

      // Call before calling 'StartListening'
      public void AddProgressNotifiers(IList<IProgressNotifier> progressNotifiers) {
         for (int i = 0; i < progressNotifiers.Count; i++) {
            AddProgressNotifier(progressNotifiers[i]);
         }
      }

      // Call before calling 'StartListening'
      public void RemoveProgressNotifier(IProgressNotifier progressNotifier) {
         if (_isStarted)
         {
            return;
         }
         
         if (progressNotifier == null) {
            return;
         }
         
         _progressNotifiers.Remove(progressNotifier);
      }

      public void ClearProgressNotifiers() {
         if (_isStarted)
         {
            return;
         }
         
         _progressNotifiers.Clear();
      }

      private void HandleProgressUpdatedEvent(IProgressNotifier sender) {
         ProgressUpdatedEvent(this);
      }

      private void HandleProgressCompleteEvent(IProgressNotifier sender) {
         // The finished notifier is unsubscribed before the overall check, so it sends no further
         // updates even while the others are still loading.
         sender.ProgressUpdatedEvent -= HandleProgressUpdatedEvent;
         sender.ProgressCompleteEvent -= HandleProgressCompleteEvent;
         CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Feature preloaded: {0}", sender.GetType().FullName));
         CheckForFeaturesFinishedLoading();
      }
   }
}

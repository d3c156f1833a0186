using Belsavel.PerformanceTracking;
using UnityEngine;
using Belsavel.Core;


namespace Belsavel.UI
{
    /// <summary>
    /// UI tracking manager that will record all views that are shown or dismissed if they are presented 
    /// managed by the ViewManager.
    /// </summary>
    public class UITrackingManager : Singleton<UITrackingManager>, IViewEventSubscriber, IViewShowEndSubscriber, IViewHideEndSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Called by script when a view is requested to be instantiated
        /// </summary>
        /// <param name="prefabName">Prefab name.</param>
        public void OnViewLoadRequested(string prefabName)
        {
            // Tracking is skipped when no performance tracker exists; crash breadcrumbs below are
            // still left.
            if (PerformanceTracker.PerfTracker != null)
            {
                if(!string.IsNullOrEmpty(prefabName))
                {
                    // start attempting to track this dialog view
                    PerformanceTracker.PerfTracker.StartTrackingKey(TrackingKey.kDialogTrackingKey, prefabName);
                }
            }
        }
        
        /// <summary>
        /// Called by script when the view is instantiated and can be tracked
        /// </summary>
        /// <param name="view">a dialog game object that is instantiated and ready for managing</param>
        public void OnManagedInstantiation(GameObject view)
        {
            // listens to when the dialog has finished showing or dismissing
            view.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }
        
        /// <summary>
        /// a script callback when a view is done showing to the user
        /// </summary>
        /// <param name="view">a data view thats done showing</param>
        public void OnViewShowEnd(GameObject view)
        {
            if (PerformanceTracker.PerfTracker != null)
            {
                // finished showing this dialog view
                PerformanceTracker.PerfTracker.EndTrackingKey(TrackingKey.kDialogTrackingKey, view.name);
            }
            CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Showing: {0}", view.name));
        }
        
        /// <summary>
        /// a script callback when a view is done hiding to the user
        /// </summary>
        /// <param name="view">a data view thats done hiding</param>
        public void OnViewHideEnd(GameObject view)
        {
            CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Hide: {0}", view.name));
        }
        
        /// <summary>
        /// OnViewDismiss script callback. Use to clean up the view.
        /// </summary>
        /// <param name="view">the data view that is being dismissed.</param>
        public void OnViewDismiss(GameObject view)
        {
            // Expects the helper added in OnManagedInstantiation to still be on the view.
            view.GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }
    }
}

using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// Touch eating view controller.
	/// </summary>
	public class TouchEatingViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		/// <summary>
		/// The type values indicate where the blocker will be displayed relative to the main UI.
		/// </summary>
		public enum Type
		{
			/// <summary>
			/// The blocker will be displayed above the main UI.
			/// </summary>
			AboveUI,
			
			/// <summary>
			/// The blocker will be displayed below the main UI.
			/// </summary>
			BelowUI
		}
		
		private TouchEatingViewController.Type _blockingType;
        private ReusableView _touchEatingView;
        private float _dismissAfterDelay;
        /// <summary>
        /// When set, showing is queued through ViewPresentationManager instead of happening at
        /// once.
        /// </summary>
        private ViewPresentation? _viewPresentationType;
        private bool _dismissRequested;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="TouchEatingViewController"/> class.
		/// </summary>
		/// <param name="blockingType">Blocking type.</param>
        /// <param name="dismissAfterDelay">The delay before dismissing the touch eater. 0 will not automatically dismiss.</param>
        public TouchEatingViewController(TouchEatingViewController.Type blockingType, float dismissAfterDelay = 0, ViewPresentation? presentationType = null)
		{
			_blockingType = blockingType;
            _dismissAfterDelay = dismissAfterDelay;
            _viewPresentationType = presentationType;
		}
		
        /// <summary>
        /// Returns true if the touch eating view is being shown.
        /// </summary>
        /// <value><c>true</c> if this instance is view shown; otherwise, <c>false</c>.</value>
        public bool IsViewShown
        {
            get
            {
                // Becomes true only when the view callback runs, which may be after Present
                // returns.
                return (_touchEatingView != null);
            }
        }
        
        /// <summary>
        /// Presents the touch eating view of the given controller.
        /// </summary>
        /// <param name="controller">The controller whose view is presented.</param>
        public static void Present(TouchEatingViewController controller)
        {
            controller._dismissRequested = false;
            if(controller._viewPresentationType != null)
            {
                // ShowView is passed as the key, and OnViewDismiss removes it with that same key.
                Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, controller._viewPresentationType.Value);
            }
            else
            {
                controller.ShowView();
            }
        }
        
        private void ShowView()
        {
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("TouchEatingView", (reusableView) =>
            {
                _touchEatingView = reusableView;
                
                // Adding an automatic dismiss timer if set in the constructor
                if (_dismissAfterDelay > 0)
                {
                    // Reused views may keep a timer from an earlier use, so it is added or removed
                    // every time to match this delay.
                    DismissViewAfterDelay dismissViewAfterDelay = _touchEatingView.gameObject.GetOrAddComponent<DismissViewAfterDelay>();
                    dismissViewAfterDelay.DismissDelay = _dismissAfterDelay;
                }
                else
                {
                    _touchEatingView.RemoveComponent<DismissViewAfterDelay>();
                }
                
                // Subscribes before Show so OnViewDismiss is received for this showing.
                _touchEatingView.SubscribeToViewEvents(this);
                _touchEatingView.Show();

                switch (_blockingType)
                {
                    case TouchEatingViewController.Type.AboveUI :
                        // Reordering comes after Show so the blocker lands above or below the
                        // views showing at that moment.
                        ViewManagerRegistry.MainViewManager.MoveToTop(_touchEatingView.gameObject);
                        break;
                        
                    case TouchEatingViewController.Type.BelowUI :
                        ViewManagerRegistry.MainViewManager.MoveToBottom(_touchEatingView.gameObject);
                        break;
                }

                // Dismiss was called before the view arrived, so hide it now.
                if (_dismissRequested)
                {
                    _dismissRequested = false;
                    Dismiss();
                }
            });
        }

        /// <summary>
        /// Dismiss the blocker.
        /// </summary>
        public void Dismiss()
        {
            if(_touchEatingView != null)
            {
                _touchEatingView.Hide();
                // Cleared right away so IsViewShown is false and a second Dismiss does nothing.
                _touchEatingView = null;
            }
            else
            {
                _dismissRequested = true;
            }
        }
        
        /// <summary>
        /// OnViewDismiss script callback. Use to clean up the view.
        /// </summary>
        /// <param name="view">the Data View that is being dismissed.</param>
        public void OnViewDismiss(GameObject view)
        {
            if (_viewPresentationType != null)
            {
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }
            
            // Expects ViewShowHideHelper on the view; SubscribeToViewEvents is what registered
            // this controller there.
            view.GetComponent<ViewShowHideHelper>().Unsubscribe(this);
            _touchEatingView = null;
        }
	}
}

/*
 * Presents a guide slider by queueing ShowView with the presentation manager. ShowView reuses or
 * creates the "GuideSlider" view, configures it with this controller, subscribes to its events and
 * shows it, and then runs the optional on-show callback. Dismiss hides the view, and the resulting
 * OnViewDismiss removes the queued entry, unsubscribes and forgets the view.
 */
using System;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Core;
namespace Belsavel.Game
{
    // responsible for presenting guide sliders to the user. The controller will both configure the view appropriately(show the scrolling message, and a potential action which would be a button)
    // then show the view. At the end the controller will clean itself up
    public class GuideSliderViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private ReusableView _reusableSliderView;

       // Data
        private string _messageString;
        private Action _callback;
        private Action _callbackOnShowView;

        // Constructor
        public GuideSliderViewController(string message, Action callback = null, Action callbackOnShowView = null)
        {
            _messageString = message;
            _callback = callback;
            _callbackOnShowView = callbackOnShowView;
        }

        public static void Present(GuideSliderViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        public void ShowView()
        {
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("GuideSlider", reusableView =>
                {
                    _reusableSliderView = reusableView;
                    GuideSliderView view = reusableView.GetComponent<GuideSliderView>();
                    view.Configure(this);
                    _reusableSliderView.SubscribeToViewEvents(this);
                    _reusableSliderView.Show();
                    CoreLoopTrackUtils.LogCore("Dialogs", "View", "Toaster", "Rachel Text");
                });
            // Called after the view is requested but outside the creation callback, so it does not
            // wait for that callback to run.
            if (_callbackOnShowView != null)
            {
                _callbackOnShowView();
            }
            
        }

        public void Dismiss()
        {
            // Does nothing when no view is held.
            if (_reusableSliderView != null)
            {
                _reusableSliderView.Hide();
            }
        }

        public void OnViewDismiss(GameObject view)
        {
            // Takes this controller's ShowView entry out of the presentation manager before
            // releasing the view.
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            _reusableSliderView.UnsubscribeToViewEvents(this);
            _reusableSliderView = null;
        }

        #region Configuration
        // Message
        public string MessageString
        {
            get
            {
                return _messageString;
            }
        }

        // Button
        public bool HasAction
        {
            get
            {
                // Decides whether GuideSliderView shows its action button.
                return _callback != null;
            }
        }

        /// <summary>
        /// Dismisses first, then logs and runs the callback only if one was given.
        /// </summary>
        public void ExecuteAction()
        {
            Dismiss();
            if (_callback != null)
            {
                CoreLoopTrackUtils.LogCore("Dialogs", "Tap", "Toaster", "Rachel Text Go Button");
                _callback();
            }
        }
        #endregion
    }   
}

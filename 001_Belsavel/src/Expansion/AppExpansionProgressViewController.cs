/*
 * Adapts an AppExpansionSignBehaviour for the expansion progress slider. Configure stores the
 * behaviour. Present asks the "HUDViewManager" to reuse or create the "ExpansionProgressSlider"
 * view; when the view arrives, it is configured with this controller, subscribed to view events
 * and shown. The properties pass the behaviour's timing and cost values to
 * AppExpansionProgressView. Configure must come before Present, because the load callback fills
 * the view from the behaviour.
 */
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Expansion
{
    public class AppExpansionProgressViewController : IContextualCellViewController, IConfigurable<MonoBehaviour>, IViewEventSubscriber, IViewDismissSubscriber
    {
        private AppExpansionSignBehaviour _expansionBehaviour;
        private ReusableView _reusableSliderView;
        /// <summary>
        /// Starts as an empty request so Dismiss can call Cancel even if Present was never called.
        /// </summary>
        private ViewLoadRequest _viewLoadRequest = new ViewLoadRequest();

        /// <summary>
        /// The shown number is one less than ExpansionNumber; for example, ExpansionNumber 3
        /// displays "Expansion 2".
        /// </summary>
        public string ExpansionName { get { return "Expansion " + (_expansionBehaviour.ExpansionNumber - 1); } }
        public string ExpansionImageName { get { return string.Empty; } }
        public string ExpansionBackgroundImageName { get { return string.Empty; } }
        public long ProgressTime { get { return _expansionBehaviour.TimeElapsed; } }
        public long TotalTime { get { return _expansionBehaviour.Maturity; } }
        public long TimeLeft { get { return _expansionBehaviour.TimeLeft; } }
        public int QuickServeValue { get { return _expansionBehaviour.FertilizeCost; } }
        /// <summary>
        /// Both buttons price themselves with the same fertilize cost.
        /// </summary>
        public int SpeedUpValue { get { return _expansionBehaviour.FertilizeCost; } }
        public bool QuickServeEnabled { get { return false; } }
        public bool SpeedUpEnabled { get { return true; } }

        /// <summary>
        /// Elapsed fraction of maturity. For example, TimeElapsed 300 with Maturity 1200 gives
        /// 0.25. A total of zero or below returns 0 rather than dividing.
        /// </summary>
        public float GetProgress()
        {
            if (TotalTime > 0L)
            {
                return ((float)ProgressTime) / TotalTime;
            }
            else if (TotalTime < 0L)
            {
                return 0f;
            }
            return 0;
        }

        public void OnQuickServeTapped()
        {
        }

        /// <summary>
        /// Speeding up is handed to the behaviour's ExpansionFertilize call.
        /// </summary>
        public void OnSpeedUpTapped()
        {
            if (_expansionBehaviour.ExpansionFertilize())
            {
            }
        }

        #region Presentation

        public void Present()
        {
            ShowView();
        }

        private void ShowView()
        {
            // The field is replaced with the new request so that Dismiss cancels the most recent
            // load.
            _viewLoadRequest = ViewManagerRegistry.NamedViewManager("HUDViewManager")
                                                  .ReuseOrCreate<ReusableView>("ExpansionProgressSlider", (reusableView) =>
                                                  {
                                                      _reusableSliderView = reusableView;
                                                      // The view reference is stored before Refresh,
                                                      // because Refresh does nothing while
                                                      // _reusableSliderView is null. Refresh runs before
                                                      // Show so the view appears already populated.
                                                      Refresh();
                                                      _reusableSliderView.SubscribeToViewEvents(this);
                                                      _reusableSliderView.Show();
                                                  });
        }

        private void Refresh()
        {
            if (_reusableSliderView != null)
            {
                AppExpansionProgressView expansionView = _reusableSliderView.GetComponent<AppExpansionProgressView>();
                expansionView.Configure(this);
            }
        }

        public void Dismiss()
        {
            // Cancelling covers the case where the view has not arrived yet and
            // _reusableSliderView is still null.
            _viewLoadRequest.Cancel();
            if (_reusableSliderView != null)
            {
                _reusableSliderView.Hide();
            }
        }

        public void OnViewDismiss(GameObject view)
        {
            // This subscription is made only inside the load callback, so the view reference is
            // expected to be set here.
            _reusableSliderView.UnsubscribeToViewEvents(this);
            _reusableSliderView = null;
        }

        #endregion

        public void Configure(MonoBehaviour data)
        {
            // The cast throws InvalidCastException if any other MonoBehaviour is passed.
            _expansionBehaviour = (AppExpansionSignBehaviour)data;
            // If the slider is already on screen, it is reconfigured at once to show the new
            // behaviour.
            if (_reusableSliderView != null)
            {
                Refresh();
            }
        }
    }
}

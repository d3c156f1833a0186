/*
 * Displays an expansion that is in progress. Configure reads the name, images and time left from
 * the controller and starts a countdown. After that, the progress bar and both buttons are
 * refreshed each time the countdown calls back. Button taps go straight to the controller, which
 * makes every decision. Configure must run before any tap or countdown tick, because every update
 * reads through _controller.
 */
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Expansion
{
    public class AppExpansionProgressView : MonoBehaviour, IConfigurable<AppExpansionProgressViewController>
    {
        /// <summary>
        /// Label that receives the controller's ExpansionName.
        /// </summary>
        [SerializeField] private FontController _expansionName;
        [SerializeField] private Image _expansionImage;
        [SerializeField] private Image _expansionBackgroundImage;
        [SerializeField] private Button _quickServeButton;
        [SerializeField] private Button _speedUpButton;
        [SerializeField] private FontController _quickServeButtonText;
        [SerializeField] private FontController _speedUpButtonText;
        [SerializeField] private Slider _progressBar;
        [SerializeField] private CountdownLabel _progressTimer;
        /// <summary>
        /// Set only by Configure; every refresh and tap handler dereferences it.
        /// </summary>
        private AppExpansionProgressViewController _controller;

        public void Configure(AppExpansionProgressViewController controller)
        {
            _controller = controller;
            _expansionName.text = controller.ExpansionName;
            _expansionImage.AsyncLoadSprite(controller.ExpansionImageName);
            _expansionBackgroundImage.AsyncLoadSprite(controller.ExpansionBackgroundImageName);
            // The countdown calls UpdateTimeDependentUI on each tick. The time it passes is
            // ignored, because every value is read again from the controller.
            _progressTimer.SetupCountdown(_controller.TimeLeft, UpdateTimeDependentUI, null);
            // Called once straight away so the bar and buttons are correct before the first
            // countdown tick.
            UpdateTimeDependentUI();
        }

        public void OnQuickServeTapped()
        {
            _controller.OnQuickServeTapped();
        }

        public void OnSpeedUpTapped()
        {
            _controller.OnSpeedUpTapped();
        }

        /// <summary>
        /// The parameter is unused. Its default lets the method be passed as the countdown callback
        /// and also be called directly with no argument.
        /// </summary>
        private void UpdateTimeDependentUI(long timeLeft = 0)
        {
            UpdateProgressBar();
            UpdateQuickServeButton();
            UpdateSpeedUpButton();
        }

        private void UpdateQuickServeButton()
        {
            // When quick serve is disabled, nothing is written, so the button keeps its current
            // state and text. The controller in this document always reports QuickServeEnabled as
            // false.
            if (_controller.QuickServeEnabled)
            {
                _quickServeButton.enabled = _controller.QuickServeEnabled;
                _quickServeButtonText.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.QuickServeValue);
            }
        }

        private void UpdateSpeedUpButton()
        {
            // Sets the Button component's enabled flag, and writes the cost text whether or not
            // the button is enabled.
            _speedUpButton.enabled = _controller.SpeedUpEnabled;
            _speedUpButtonText.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.SpeedUpValue);
        }

        private void UpdateProgressBar()
        {
            // GetProgress returns a fraction of elapsed over total maturity. A non-positive total
            // gives 0.
            _progressBar.value = _controller.GetProgress();
        }
    }
}

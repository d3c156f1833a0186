/*
 * Shows the progress panel for a raw-goods queue that is crafting: name, quantity, thumbnail, a
 * progress bar, a countdown and the gem cost to finish now. Configure takes everything from a
 * RawGoodsActiveSliderViewConfig and keeps its controller. The view asks that controller for
 * progress and cost on every countdown tick and passes speed-up presses to it.
 */
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class RawGoodsActiveSliderView : MonoBehaviour, IConfigurable<RawGoodsActiveSliderViewConfig>
    {
        [SerializeField]
        private FontController              _nameText;
        [SerializeField]
        private FontController              _speedUpCostText;
        [SerializeField]
        private FontController              _quantityText;
        [SerializeField]
        private Image                       _image;
        [SerializeField]
        private Slider                      _progressBar;
        [SerializeField]
        private CountdownLabel              _progressTimer;

        private RawGoodsActiveSliderViewController _controller;

        public void Configure(RawGoodsActiveSliderViewConfig config)
        {
            _nameText.text = config.Name;
            // Quantity gets group separators and no decimals, e.g. 1234 becomes "x1,234" under an
            // English culture.
            _quantityText.text = "x" + config.Quantity.ToString("n0");

            _image.AsyncLoadSprite(config.ImageUrl);

            // The controller must be stored before the countdown is set up, because both tick
            // callbacks use it.
            _controller = config.Controller;

            // Each tick recomputes the bar and cost, and reaching zero dismisses the panel through
            // the controller.
            _progressTimer.SetupCountdown(config.TimeLeft, UpdateTimeDependantUI, _controller.Dismiss);

            // Runs once now so the bar and cost are right before the first tick.
            UpdateTimeDependantUI();
        }

        /// <summary>
        /// The timeLeft argument is unused, since progress and cost are recomputed from the
        /// controller's model.
        /// </summary>
        private void UpdateTimeDependantUI(long timeLeft=0)
        {
            _progressBar.value = _controller.GetProgress();
            _speedUpCostText.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.GetFertilizeCost());
        }

        public void OnSpeedUpPressed()
        {        
            _controller.HandleSpeedUpPressed();
        }
    }
}

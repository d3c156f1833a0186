/*
 * Displays a building's construction progress panel from its controller. Configure fills in the
 * name, 3D image and population, then starts a countdown that reruns the progress bar and button
 * refresh on each tick. Button taps are forwarded to the controller, and the 3D image is cleaned
 * up when the view is dismissed. Configure must run before any tap or tick, since every refresh
 * reads the controller.
 */
using UnityEngine;
using UnityEngine.UI;

using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class AppCellBuildingProgressView : MonoBehaviour,
        IConfigurable<AppCellBuildingProgressViewController>,
        IViewEventSubscriber,
        IViewDismissSubscriber
    {
        [SerializeField] private FontController _buildingItemName = null;
        [SerializeField] private UI3DImage _itemImage = null;
        [SerializeField] private Button _quickServeButton = null;
        [SerializeField] private Button _speedUpButton = null;
        [SerializeField] private FontController _quickServeButtonText = null;
        [SerializeField] private FontController _speedUpButtonText = null;
        [SerializeField] private Slider _progressBar = null;
        [SerializeField] private CountdownLabel _progressTimer = null;

        [SerializeField] private GameObject _populationView = null;
        [SerializeField] private FontController _populationText = null;

        private AppCellBuildingProgressViewController _controller;

        private void Awake()
        {
            // Registering with the show/hide helper is what routes OnViewDismiss here; OnDestroy
            // unregisters it.
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }

        private void OnDestroy()
        {
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(AppCellBuildingProgressViewController controller)
        {
            _controller = controller;

            _buildingItemName.text = controller.BuildingItemName;

            // The countdown calls UpdateTimeDependentUI on each tick and passes the remaining
            // time, which the method ignores and rereads from the controller.
            _progressTimer.SetupCountdown(_controller.TimeLeft, UpdateTimeDependentUI);
            _itemImage.Setup(_controller.BuildingItemPrefabName, _controller.BuildingItemThumbnailName);

            // The population row is shown only for a positive population, formatted with group
            // separators, e.g. 1500 as 1,500 under an English culture.
            _populationView.SetActive(_controller.BuildingItemPopulation>0);
            if (_controller.BuildingItemPopulation>0) {
                _populationText.text = _controller.BuildingItemPopulation.ToString("n0");
            }

            // An immediate refresh fills in the bar and buttons without waiting for the first
            // countdown tick.
            UpdateTimeDependentUI();
        }

        public void OnViewDismiss(GameObject view)
        {
            if(_itemImage != null)
            {
                _itemImage.Cleanup();
            }
        }

        public void OnQuickServeTapped()
        {
            _controller.OnQuickServeTapped();
        }

        public void OnSpeedUpTapped()
        {
            _controller.OnSpeedUpTapped();
        }

        private void UpdateTimeDependentUI(long timeLeft = 0)
        {
            UpdateProgressBar();
            UpdateQuickServeButton();
            UpdateSpeedUpButton();
        }

        private void UpdateQuickServeButton()
        {
            // When quick serve is disabled, the button's state and text are left as they were.
            if(_controller.QuickServeEnabled)
            {
                _quickServeButton.enabled = _controller.QuickServeEnabled;
                _quickServeButtonText.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.QuickServeValue);
            }
        }

        private void UpdateSpeedUpButton()
        {
           _speedUpButton.enabled = _controller.SpeedUpEnabled;
           _speedUpButtonText.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.SpeedUpValue);
        }

        private void UpdateProgressBar()
        {
            _progressBar.value = _controller.GetProgress();
        }
    }
}

/*
 * Upgrade dialog component: it shows the building's name, description and image, plus the city
 * hall level and coins an upgrade needs, and forwards taps to its controller. Configure also
 * stores the controller, so it must run before the buttons are used.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Currency;
using Belsavel.Items;
using Belsavel.Game.Items;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class UpgradeBuildingViewConfig {
        public int    cityHallLevelNeeded;
        public int    coinsNeeded;

        public bool   needsCityHallLevel;
        public bool   needsCoins;
        
        public string buildingImagePath;
        public string buildingName;
        public string infoText;
        
        public UpgradeBuildingViewController    controller;
    }

    public class UpgradeBuildingView : MonoBehaviour, IConfigurable<UpgradeBuildingViewConfig>
    {
        [SerializeField]
        FontController  _buildingNameText;

        [SerializeField]
        FontController  _infoText;

        [SerializeField]
        FontController  _cityHallLevelNeededText;
        
        [SerializeField]
        FontController  _coinsNeededText;

        [SerializeField]
        GameObject      _enoughCityHallLevelView;

        [SerializeField]
        GameObject      _enoughCoinsView;

        [SerializeField]
        Button          _upgradeButton;

        [SerializeField]
        Image           _buildingImage;

        private UpgradeBuildingViewController _controller;

        public void Configure(UpgradeBuildingViewConfig config) {
            _controller = config.controller;
            _buildingNameText.text = config.buildingName;
            _infoText.text = config.infoText;
            // The "n0" format prints the level as a whole number with group separators.
            _cityHallLevelNeededText.text = config.cityHallLevelNeeded.ToString("n0");
            _coinsNeededText.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(config.coinsNeeded);

            // Each "enough" indicator is shown only when its requirement is met, so the needs
            // flags are inverted here.
            _enoughCityHallLevelView.SetActive(!config.needsCityHallLevel);
            _enoughCoinsView.SetActive(!config.needsCoins);

            // Example: with enough city hall level but too few coins, only the level indicator
            // shows and the button stays disabled. Both requirements must be met to enable it.
            _upgradeButton.interactable = !config.needsCityHallLevel && !config.needsCoins;

            _buildingImage.AsyncLoadSprite(config.buildingImagePath);
           
        }

        #region IUnityButtonHandler

        public void OnUpgradeTapped() {
            _controller.OnUpgrade();
        }

        public void OnCloseTapped() {
            _controller.CloseDialog();
        }

        #endregion
    }
}

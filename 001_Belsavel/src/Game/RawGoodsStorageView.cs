/*
 * Dialog view for raw goods storage. Configure reads every shown value from the controller and
 * switches between variants: normal or full capacity text, the upgrade panel or the no-upgrade
 * panel, and the upgrade button or the locked button. Button handlers forward to the controller.
 * AnimateStorageUpgrade plays the upgrade animation and then runs Configure again so the new
 * values appear. The view registers with ViewShowHideHelper in Awake and unregisters in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.UI;

using Toggle = UnityEngine.UI.Toggle;

namespace Belsavel.Game
{
    public class RawGoodsStorageView : MonoBehaviour, IConfigurable<RawGoodsStorageViewController>, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        /// <summary>
        /// Set only by Configure. Every tap handler dereferences it, so Configure must run before
        /// any button is used.
        /// </summary>
        RawGoodsStorageViewController _controller = null;
        [SerializeField] Slider _capacitySlider = null;
        [SerializeField] Toggle _levelRequirementToggle = null;
        [SerializeField] Toggle _coinRequirementToggle = null;
        [SerializeField] FontController _capacityText = null;
        [SerializeField] FontController _capacityFullText = null;
        [SerializeField] FontController _levelRequirementText = null;
        [SerializeField] FontController _coinRequirementText = null;
        [SerializeField] FontController _upgradeButtonText = null;
        [SerializeField] FontController _lockedButtonText = null;
        [SerializeField] GameObject _upgradeView = null;
        [SerializeField] GameObject _noUpgradeAvailableView = null;
        [SerializeField] GameObject _lockedButton = null;
        [SerializeField] GameObject _upgradeButton = null;
        [SerializeField] GameObject _cityHallUpgradeButtonContainer = null;
        [SerializeField] GameObject _cityHallLevelRequirementCheckContainer = null;

        void Awake()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Subscribe(this);
        }

        void OnDestroy()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(RawGoodsStorageViewController controller)
        {
            _controller = controller;

            // The controller clamps this ratio at 1, so an overfull store shows a full slider
            // rather than overflowing it.
            _capacitySlider.value = _controller.StoragePercentageFull;

            // Every variant element is hidden first, so a repeated Configure, such as after an
            // upgrade, starts from a known state before the branches below turn elements back on.
            _capacityText.gameObject.SetActive(false);
            _capacityFullText.gameObject.SetActive(false);
            _lockedButton.SetActive(false);
            _upgradeButton.SetActive(false);

            _upgradeView.SetActive(false);
            _noUpgradeAvailableView.SetActive(false);

            // Both branches show the same text and differ only in which styled element displays
            // it. The full element is used once the count reaches capacity.
            if (_controller.SpaceAvailable)
            {
                _capacityText.gameObject.SetActive(true);
                // The "n0" format adds group separators and no decimals. In an en-US culture, 1234
                // of 2000 shows as "1,234/2,000".
                _capacityText.text = _controller.CurrentStorageCount.ToString("n0") + "/" + _controller.StorageCapacity.ToString("n0");
            }
            else
            {
                _capacityFullText.gameObject.SetActive(true);
                _capacityFullText.text = _controller.CurrentStorageCount.ToString("n0") + "/" + _controller.StorageCapacity.ToString("n0");
            }

            if (_controller.HasUpgrade)
            {
                _upgradeView.SetActive(true);

                _levelRequirementText.text = _controller.LevelRequirement.ToString("n0");
                _coinRequirementText.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.CostRequirement);

                // Each toggle is on when its requirement is met, so the player sees which of level
                // and coins are still missing.
                _levelRequirementToggle.SetIsOn(_controller.MeetsLevelRequirement);
                _coinRequirementToggle.SetIsOn(_controller.MeetsCostRequirement);

                // The city hall upgrade shortcut appears only when the level is short and the city
                // hall can be upgraded. The check container appears whenever the city hall is not
                // ready.
                _cityHallUpgradeButtonContainer.SetActive(!_controller.MeetsLevelRequirement && _controller.MeetsCityHallLevelUpRequirements);
                _cityHallLevelRequirementCheckContainer.gameObject.SetActive(!_controller.MeetsCityHallLevelUpRequirements);

                // This uses the controller's NeedsParts, which is true when the level or the coins
                // fall short. The locked button then replaces the upgrade button, and both show
                // the capacity after the upgrade.
                if (_controller.NeedsParts)
                {
                    _lockedButton.SetActive(true);
                    _lockedButtonText.text = string.Format(AppSharedStrings.StorageUpgradeCapacity, _controller.UpgradeCapacity.ToString("n0"));
                }
                else
                {
                    _upgradeButton.SetActive(true);
                    _upgradeButtonText.text = string.Format(AppSharedStrings.StorageUpgradeCapacity, _controller.UpgradeCapacity.ToString("n0"));
                }
            }
            else
            {
                _noUpgradeAvailableView.SetActive(true);
            }
        }

        public void OnViewShowBegin(GameObject view)
        {
        }

        #region UI Action Handlers

        public void OnUpgradeStorageTapped()
        {
            _controller.OnUpgradeStorageTapped();
        }

        public void OnUpgradeLockedTapped()
        {
            _controller.OnUpgradeLockedTapped();
        }

        public void OnCloseTapped()
        {
            _controller.Dismiss();
        }

        public void UpgradeCityHallTapped()
        {
            _controller.OnUpgradeCityHallTapped();
        }

        /// <summary>
        /// The animation is triggered first. Configure then re-reads the controller so the view
        /// reflects the upgraded capacity and the next tier's requirements.
        /// </summary>
        public void AnimateStorageUpgrade()
        {
            var animator = gameObject.GetComponent<Animator>();
            animator.SetTrigger("AnimateUpgrade");

            Configure(_controller);
        }

        #endregion
    }
}

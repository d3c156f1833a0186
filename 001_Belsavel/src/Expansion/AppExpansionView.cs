/*
 * Renders the expansion slider in one of two layouts, chosen by the controller's IsLocked. The
 * locked layout lists the population and city hall requirements. The unlocked layout offers either
 * buy-all or expand-now. Configure copies the controller's values into the serialized objects, and
 * taps are passed unchanged to the controller. Awake registers with a ViewShowHideHelper, so each
 * time the view begins to show while unlocked, the controller rebuilds the parts list under
 * PartContainer.
 */
using System;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
namespace Belsavel.Expansion
{
    public class AppExpansionView : MonoBehaviour, IConfigurable<AppExpansionViewController>, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        [SerializeField] private GameObject _unlockedView;
        [SerializeField] private GameObject _lockedView;
        [SerializeField] private GameObject _buyAllView;
        [SerializeField] private GameObject _expandNowView;
        [SerializeField] private GameObject _partsInfoView;
        [SerializeField] private GameObject _populationRequirementView;
        [SerializeField] private GameObject _cityHallRequirementView;
        [SerializeField] private GameObject _meetsRequiredCityHallLevelView;
        [SerializeField] private GameObject _meetsRequiredPopulationView;
        [SerializeField] private GameObject _partContainer;
        [SerializeField] private GameObject _cityHallUpgradeButtonContainer;
        [SerializeField] private FontController _requiredCityHallLevelText;
        [SerializeField] private FontController _requiredPopulationText;
        [SerializeField] private FontController _buyAllCostText;
        [SerializeField] private FontController _headerText;
        [SerializeField] private UnityEngine.UI.Button _buyAllButton;

        private AppExpansionViewController _controller;

        /// <summary>
        /// Parent object under which the controller's pool places the parts-needed item views.
        /// </summary>
        public GameObject PartContainer { get { return _partContainer; } }

        private void Awake()
        {
            // GetOrAddComponent makes sure the helper exists. OnDestroy then finds it with a plain
            // GetComponent.
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }

        private void OnDestroy()
        {
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(AppExpansionViewController data)
        {
            _controller = data;
            _headerText.text = _controller.ExpansionTitle;
            _lockedView.SetActive(_controller.IsLocked);
            _unlockedView.SetActive(!_controller.IsLocked);

            if (_controller.IsLocked)
            {
                // A requirement of 0 hides its row. For example, RequiredPopulation 0 with
                // RequiredCityHallLevel 5 shows only the city hall row.
                _populationRequirementView.SetActive(_controller.RequiredPopulation > 0);
                _cityHallRequirementView.SetActive(_controller.RequiredCityHallLevel > 0);

                // The "n0" format adds group separators and no decimals; for example, 12500
                // becomes "12,500" under an English culture.
                _requiredPopulationText.text = _controller.RequiredPopulation.ToString("n0");
                _requiredCityHallLevelText.text = _controller.RequiredCityHallLevel.ToString("n0");

                _meetsRequiredPopulationView.SetActive(_controller.MeetsPopulationRequirement);

                bool isCityHallNotEnoughLevels = !_controller.MeetsCityHallLevelRequirement;
                bool isCityHallReadyToUpgrade = _controller.IsCityHallReadyToUpgrade;
                // There are four cases. If the level is met and the hall is not ready to upgrade,
                // the check mark shows. If the level is not met and the hall is ready to upgrade,
                // the upgrade button shows. If the level is met and the hall is ready, or if
                // neither holds, both stay hidden.
                _meetsRequiredCityHallLevelView.SetActive(!isCityHallNotEnoughLevels && !isCityHallReadyToUpgrade);
                _cityHallUpgradeButtonContainer.SetActive(!isCityHallNotEnoughLevels ? false : isCityHallReadyToUpgrade);
            }
            else
            {
                ShowBuyAllButtonOrExpandButton();
            }
        }

        public void OnViewShowBegin(GameObject view)
        {
            // The null check covers a show that begins before Configure. A locked view shows no
            // parts, so there is nothing to refresh.
            if (_controller != null &&
                !_controller.IsLocked)
            {
                _controller.RefreshPartsNeededViewControllers();
            }
        }

        private void ShowBuyAllButtonOrExpandButton()
        {
            // NeedsParts is true when the buy-all cost is above 0. The parts info row is hidden
            // when only currency is missing.
            if (_controller.NeedsParts)
            {
                _buyAllView.SetActive(true);
                _expandNowView.SetActive(false);
                _partsInfoView.SetActive(!_controller.NeedsOnlyCurrency);
                _buyAllCostText.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.BuyAllCost);
                // The buy-all button is clickable, and its tween plays, only when every part is
                // unlocked.
                _buyAllButton.interactable = _controller.AllPartsUnlocked;
                if (_controller.AllPartsUnlocked)
                {
                    _buyAllButton.GetComponent<TweenController>().Play();
                }
            }
            else
            {
                // With nothing left to buy, only the expand-now layout is shown.
                _buyAllView.SetActive(false);
                _expandNowView.SetActive(true);
                _partsInfoView.SetActive(false);
            }
        }

        public void OnBuyAllTapped()
        {
            _controller.OnBuyAllTapped();
        }

        public void OnExpandTapped()
        {
            _controller.OnExpandTapped();
        }

        public void OnInfoTapped()
        {
            _controller.OnInfoTapped();
        }

        public void OnCityHallUpgradeTapped()
        {
            _controller.OnCityHallUpgradeTapped();
        }
    }
}

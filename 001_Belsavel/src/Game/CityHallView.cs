/*
 * Dialog view that shows a city hall's level, revenue and upgrade state, filled from a
 * CityHallViewController. Configure stores the controller, resets every section to a default
 * state, and then switches on one of three upgrade branches: upgrade in progress with a countdown,
 * upgrade available with its requirements, or no upgrade left. The ViewShowHideHelper subscription
 * routes show-begin events to OnViewShowBegin, which starts the countdown to the next revenue
 * collection or marks the collection as ready. Button handlers forward directly to the controller.
 * Configure must run before the show event and before any press, because every handler reads
 * _controller.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Belsavel.Game
{
    public class CityHallView : MonoBehaviour, IConfigurable<CityHallViewController>, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        /// <summary>
        /// Set only in Configure. No other method checks it for null.
        /// </summary>
        private CityHallViewController _controller;

        [SerializeField]
        private GameObject _detailsView = null;
        [SerializeField]
        private GameObject _achievementsView = null;

        [SerializeField]
        private GameObject _upgradeInProgressView = null;
        [SerializeField]
        private GameObject _upgradeAvailableView = null;
        [SerializeField]
        private GameObject _upgradeCompleteView = null;
        [SerializeField]
        private GameObject _unlockedItemView = null;
        [SerializeField]
        private GameObject _populationView = null;
        [SerializeField]
        private GameObject _masteryStarsView = null;
        [SerializeField]
        private GameObject _timerView = null;

        [SerializeField]
        private FontController _cityNameText = null;
        [SerializeField]
        private FontController _masteredBusinessesText = null;
        [SerializeField]
        private FontController _dailyRevenueText = null;
        [SerializeField]
        private FontController _cityHallLevelText = null;
        [SerializeField]
        private FontController _cityHallLevelHeaderText = null;
        [SerializeField]
        private FontController _populationRequirementText = null;
        [SerializeField]
        private FontController _masteryRequirementText = null;
        [SerializeField]
        private FontController _coinRequirementText = null;
        [SerializeField]
        private FontController _coinRequirementUnavailableText = null;
        [SerializeField]
        private FontController _upgradeSpeedupText = null;
        [SerializeField]
        private FontController _nextCollectionRevenueText = null;
        [SerializeField]
        private FontController _collectionReadyText = null;

        [SerializeField]
        private Toggle _detailsToggle = null;
        [SerializeField]
        private Toggle _achievementsToggle = null;

        [SerializeField]
        private CountdownLabel _upgradeProgressText = null;
        [SerializeField]
        private CountdownLabel _timerToCollection = null;

        [SerializeField]
        private Button _buyUpgradeButton = null;
        [SerializeField]
        private Button _upgradeUnavailableButton = null;

        [SerializeField]
        private Slider _upgradeProgressSlider = null;
        [SerializeField]
        private Slider _populationRequirementSlider = null;
        [SerializeField]
        private Slider _masteryRequirementSlider = null;

        [SerializeField]
        private CityHallUnlockedItemsCollectionView _unlockedItemsView = null;
        /// <summary>
        /// The controller builds its unlocked-items controller around this collection view when the
        /// dialog loads.
        /// </summary>
        public CityHallUnlockedItemsCollectionView UnlockedItemsView { get { return _unlockedItemsView; } }

        private void Awake()
        {
            // Subscribing on Awake and unsubscribing in OnDestroy keeps show events flowing to
            // this view for as long as it exists.
            this.GetRequiredComponent<ViewShowHideHelper>().Subscribe(this);
        }

        private void OnDestroy()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(CityHallViewController controller)
        {
            this._controller = controller;

            this._cityNameText.text = this._controller.NameString;
            if (this._controller.MasteredBusinessCount > 0)
            {
                // The count fills the format string. For example, 3 mastered businesses puts 3
                // into the message; 0 uses the variant without a count.
                this._masteredBusinessesText.text = string.Format(AppSharedStrings.RevenueCollectionMessageWithBusinesses, this._controller.MasteredBusinessCount);
            }
            else
            {
                this._masteredBusinessesText.text = AppSharedStrings.RevenueCollectionMessageWithoutBusinesses;
            }
            // "n0" formats with group separators and no decimals in the current culture, so 12345
            // becomes "12,345" under an English culture.
            this._dailyRevenueText.text = this._controller.DailyRevenue.ToString("n0");

            // At level 0 both the level number and its header are hidden instead of showing a
            // zero.
            if (this._controller.Level > 0)
            {
                this._cityHallLevelText.gameObject.SetActive(true);
                this._cityHallLevelHeaderText.gameObject.SetActive(true);
                this._cityHallLevelText.text = this._controller.Level.ToString("n0");
            }
            else
            {
                this._cityHallLevelText.gameObject.SetActive(false);
                this._cityHallLevelHeaderText.gameObject.SetActive(false);
            }

            // Every section is first put into a known state, so only the sections switched on by
            // the branches below end up visible, whatever a previous Configure left behind.
            this._upgradeCompleteView.SetActive(false);
            this._unlockedItemView.SetActive(false);
            this._upgradeInProgressView.SetActive(false);
            this._upgradeAvailableView.SetActive(false);
            this._upgradeProgressText.enabled = false;
            // The timer object stays active but its countdown is disabled. OnViewShowBegin either
            // enables it or swaps it for the ready text.
            this._timerToCollection.gameObject.SetActive(true);
            this._timerToCollection.enabled = false;
            this._populationView.SetActive(true);
            this._masteryStarsView.SetActive(true);
            this._collectionReadyText.gameObject.SetActive(false);

            // For example, 1500 upcoming revenue is shown as "+1,500".
            this._nextCollectionRevenueText.text = "+" + this._controller.RevenueAtNextCollection.ToString("n0");
            // The timer section appears only when the level has reached the configured suppression
            // level and the next collection would pay something. OnViewShowBegin uses the same
            // test.
            this._timerView.SetActive(this._controller.Level >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.RevenueCollectionSuppressTillCityHallLevel && this._controller.RevenueAtNextCollection > 0);

            if (this._controller.HasUpgrade)
            {
                this._unlockedItemView.SetActive(true);

                if (this._controller.UpgradeInProgress)
                {
                    this._upgradeInProgressView.SetActive(true);
                    // RefreshTimer receives each remaining-time update. UpgradeComplete runs when
                    // the countdown ends, and it closes the dialog through the controller.
                    this._upgradeProgressText.SetupCountdown(this._controller.TimeLeft, this.RefreshTimer, this.UpgradeComplete);
                    this._upgradeProgressText.TimeFormatter = TimeUtils.FormatShortTimeString;
                    this._upgradeProgressText.enabled = true;
                    // Calling RefreshTimer once here fills the slider and the speedup price from
                    // the current time left, rather than leaving them unset until the countdown
                    // calls back.
                    RefreshTimer(this._controller.TimeLeft);
                }
                else
                {
                    this._upgradeAvailableView.SetActive(true);
                    // Exactly one of the two buttons is shown. UpgradeReady is true only when
                    // population and mastery progress are both at least 1.
                    this._buyUpgradeButton.gameObject.SetActive(this._controller.UpgradeReady);
                    this._upgradeUnavailableButton.gameObject.SetActive(!this._controller.UpgradeReady);

                    if (this._controller.UpgradeReady)
                    {
                        // Only the label under the visible button receives the formatted coin
                        // cost.
                        this._coinRequirementText.text = Belsavel.Currency.LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(this._controller.CoinRequirement);
                    }
                    else
                    {
                        this._coinRequirementUnavailableText.text = Belsavel.Currency.LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(this._controller.CoinRequirement);
                    }

                    // A requirement of 0 hides the whole population row. Otherwise, 800 people
                    // against a requirement of 1000 reads "800/1,000", and the slider takes the
                    // progress value.
                    if (this._controller.PopulationRequirement > 0)
                    {
                        this._populationRequirementText.text = this._controller.Population.ToString("n0") + "/" + this._controller.PopulationRequirement.ToString("n0");
                        this._populationRequirementSlider.value = this._controller.PopulationProgress;
                    }
                    else
                    {
                        this._populationView.SetActive(false);
                    }

                    // Same rule as population: a zero requirement hides the mastery stars row.
                    if (this._controller.MasteryRequirement > 0)
                    {
                        this._masteryRequirementText.text = this._controller.Mastery.ToString("n0") + "/" + this._controller.MasteryRequirement.ToString("n0");
                        this._masteryRequirementSlider.value = this._controller.MasteryProgress;
                    }
                    else
                    {
                        this._masteryStarsView.SetActive(false);
                    }
                }
            }
            else
            {
                // Reached when no upgrade remains, including when the controller has no cell
                // behaviour, since HasUpgrade then returns false.
                this._upgradeCompleteView.SetActive(true);
            }

            // The dialog always opens on the details tab, with achievements hidden.
            _detailsToggle.SetIsOn(true);
            _achievementsView.SetActive(false);
        }

        public void OnViewShowBegin(GameObject view)
        {
            if (this._controller.Level >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.RevenueCollectionSuppressTillCityHallLevel && this._controller.RevenueAtNextCollection > 0)
            {
                long timeToCollection = this._controller.TimeToCollection;
                // A positive time starts an hours-minutes-seconds countdown that ends in
                // TimerComplete. Zero or a negative value shows the ready state immediately.
                if (timeToCollection > 0)
                {
                    this._timerToCollection.SetupCountdown(timeToCollection, TimeUtils.FormatInShortHMS, null, this.TimerComplete);
                    this._timerToCollection.enabled = true;
                }
                else
                {
                    this.TimerComplete();
                }
            }
        }

        public void RefreshTimer(long timeRemaining)
        {
            // A remaining time of 0 leaves the slider and the speedup price as they are.
            if (timeRemaining == 0)
            {
                return;
            }

            // Progress is elapsed time divided by total upgrade time, as computed by the
            // controller.
            this._upgradeProgressSlider.value = this._controller.UpgradeProgress;
            // The price is re-read on each update, so the displayed speedup cost can change as
            // time passes.
            this._upgradeSpeedupText.text = Belsavel.Currency.LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(this._controller.FertilizeCost);
        }

        public void UpgradeComplete()
        {
            this._controller.UpgradeComplete();
        }

        /// <summary>
        /// ShowDetails and ShowAchievements keep exactly one of the two tabs active.
        /// </summary>
        public void ShowDetails()
        {
            _detailsView.SetActive(true);
            _achievementsView.SetActive(false);
        }

        public void ShowAchievements()
        {
            _detailsView.SetActive(false);
            _achievementsView.SetActive(true);
        }

        public void OnSpeedupPressed()
        {
            this._controller.SpeedupUpgrade();
        }

        public void OnUpgradeInfoPressed()
        {
            this._controller.ShowUpgradeInfo();
        }

        public void OnBuyUpgradePressed()
        {
            this._controller.BuyUpgrade();
        }

        public void OnClosePressed()
        {
            this._controller.Dismiss();
        }

        public void OnMasteryProgressPressed()
        {
            // false selects the mastery tooltip, anchored to the slider's rect. A second press
            // while it is showing closes it, because the controller toggles the tooltip.
            this._controller.ShowRequirementsTooltip(false, this._masteryRequirementSlider.transform as RectTransform);
        }

        public void OnPopulationProgressPressed()
        {
            this._controller.ShowRequirementsTooltip(true, this._populationRequirementSlider.transform as RectTransform);
        }

        /// <summary>
        /// Replaces the countdown with the collection-ready text and undoes the setup from
        /// Configure.
        /// </summary>
        public void TimerComplete()
        {
            this._timerToCollection.enabled = false;
            this._timerToCollection.gameObject.SetActive(false);
            this._collectionReadyText.gameObject.SetActive(true);
        }
    }
}

/*
 * Panel that mirrors an order set's state from an ITimedOrderSetDataSource and sends every button
 * press back to it. Configure must run before any handler, since all of them read _dataSource. It
 * toggles containers by OnCooldown and fills the labels and purchase buttons. Only when the order
 * set is ready does it start one countdown, either for the cooldown or for the time left before
 * expiry. The show/hide helper subscription made in Awake routes OnViewShowBegin here, so the item
 * collections are presented again each time the view begins to show.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game {
    public class TimedOrderSetView : MonoBehaviour, IConfigurable<ITimedOrderSetDataSource>, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        private const string kOnCooldownState      = "OnCooldown";
        private const string kCooldownComplete     = "CooldownComplete";

        [SerializeField] private TimedOrderSetItemCollectionView _itemCollectionView;
        [SerializeField] private TimedOrderSetItemCollectionView _cooldownItemCollectionView;

        [SerializeField] private GameObject _refreshButton;
        [SerializeField] private GameObject _deliverButton;
        [SerializeField] private GameObject _buyAllButton;
        [SerializeField] private GameObject _speedUpCooldown;
        [SerializeField] private FontController _timerLabel;
        [SerializeField] private CountdownLabel _countdownLabel;
        [SerializeField] private FontController _buyAllCostLabel;

        [SerializeField] private GameObject _rewardContainer;
        [SerializeField] private FontController _rewardQuantityLabel;

        [SerializeField] private GameObject _timerContainer;
        [SerializeField] private GameObject _cooldownContainer;
        [SerializeField] private FontController _cooldownCostLabel;
        [SerializeField] private FontController _cooldownRewardQuantityLabel;

        private ITimedOrderSetDataSource _dataSource;

        public TimedOrderSetItemCollectionView ItemCollectionView     { get { return _itemCollectionView; } }
        public TimedOrderSetItemCollectionView CooldownCollectionView { get { return _cooldownItemCollectionView; } }

        private void Awake() {
            this.GetRequiredComponent<ViewShowHideHelper>().Subscribe(this);
        }

        private void OnDestroy() {
            this.GetRequiredComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(ITimedOrderSetDataSource dataSource) {
	        _dataSource            = dataSource;

            var onCooldown = _dataSource.OnCooldown;
            
            // The cooldown container and speed-up button are shown together, and the reward
            // container the opposite way. The timer container follows its own flag.
            _cooldownContainer.SetActive(onCooldown);
            _speedUpCooldown.SetActive(onCooldown);

            _rewardContainer.SetActive(!onCooldown);
            _timerContainer.SetActive(_dataSource.ShouldShowTimerContainer);

            // A RewardQuantity of 5 gives "x5", which is written only into the label of whichever
            // reward container is active.
            var rewardText  = string.Format("x{0}", _dataSource.RewardQuantity);
            if (onCooldown) {
                _cooldownRewardQuantityLabel.text = rewardText;
            }
            else {
                _rewardQuantityLabel.text = rewardText;
            }
            _timerLabel.text        = _dataSource.TimerLabel;

            RefreshPurchaseButtons();

            // An order set that is not ready still gets its labels and buttons, but no running
            // countdown.
            if (!_dataSource.IsOrderSetReady) {
                return;
            }

            if (onCooldown) {
                _countdownLabel.SetupCountdown(_dataSource.CooldownTimeLeft,
                    TimeUtils.FormatInHMS,
                    HandleCooldownUpdate,
                    HandleCooldownComplete);
            }
            else if (!_dataSource.IsExpired) {
                // No per-tick callback is passed here, so only expiry is reported. An already
                // expired set gets no countdown at all.
                _countdownLabel.SetupCountdown(_dataSource.TimeLeft,
                    TimeUtils.FormatInHMS,
                    null,
                    HandleExpireComplete);
            }
        }

        public void RefreshPurchaseButtons() {
            _deliverButton.SetActive(_dataSource.IsDeliverable);
            _buyAllButton.SetActive(_dataSource.CanBuyAll);
            // Can be called on its own to update the buttons without rerunning Configure. Refresh
            // stays hidden for the whole cooldown.
            _refreshButton.SetActive(!_dataSource.OnCooldown);

            _buyAllCostLabel.text        = string.Format("{0}", _dataSource.BuyAllFavorCost);
        }

        private void HandleCooldownUpdate(long remaining) {
            // The remaining value is ignored, and the speed-up cost is read fresh from the data
            // source on each tick. Until the first tick, the label keeps its earlier text.
            _cooldownCostLabel.text = string.Format("{0}", _dataSource.FavorCostToSpeedUpCooldown);
        }

        private void HandleCooldownComplete() {
            _dataSource.HandleCooldownComplete();
        }

        private void HandleExpireComplete() {
            _dataSource.HandleExpireComplete();
        }

        public void OnViewShowBegin(UnityEngine.GameObject view) {
            RefreshCollectionItems();
        }

        public void RefreshCollectionItems() {
            _dataSource.PresentItemCollectionView();
        }

        public void OnClosePressed() {
            _dataSource.ClosePressed();
        }

        public void OnSeePrizesPressed() {
            _dataSource.ShowPrizes();
        }

        public void OnBuyAllPressed() {
            _dataSource.BuyAll();
        }

        public void OnSendOrdersPressed() {
            _countdownLabel.StopCountdown();
            _dataSource.SendRemainingOrders();
        }

        public void OnRefreshOrdersPressed() {
            _dataSource.RefreshOrders();
        }

        public void OnInfoPressed() {
            _dataSource.ShowInfo();
        }

        public void OnSpeedUpCooldownPressed() {
            _dataSource.SpeedUpCooldown();
        }
    }
}

using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// One order of the timed order board: the item with how many are in hand, the coins it pays,
    /// and the action that fits its state.
    /// </summary>
    public class TimedOrderSetItemView : MonoBehaviour, IConfigurable<TimedOrderSetItemViewConfig>, ICollectionViewElement
    {
        public enum Mode
        {
            InProgress,
            ReadyToDeliver,
            Delivered
        }

        [SerializeField] private Image _itemImage;
        [SerializeField] private FontController _itemQuantityLabel;
        [SerializeField] private FontController _rewardLabel;
        [SerializeField] private FontController _buyCostLabel;
        [SerializeField] private GameObject _inProgressContainer;
        [SerializeField] private GameObject _readyToDeliverContainer;
        [SerializeField] private GameObject _deliveredContainer;
        [SerializeField] private GameObject _makeButton;
        [SerializeField] private GameObject _collectButton;

        private ITimedOrderSetItemViewDelegate _delegate;

        public int Index { get; set; }

        /// <summary>
        /// While in progress, Collect shows once a craft of the item is ready, Make otherwise.
        /// </summary>
        public void Configure(TimedOrderSetItemViewConfig config)
        {
            _delegate = config.Delegate;

            _itemImage.AsyncLoadSprite(config.ItemImageName);
            // Shown as in hand/required, for example 3 of 5 needed gives "3/5".
            _itemQuantityLabel.text = config.CurrentAmount + "/" + config.RequiredCount;
            _rewardLabel.text = config.RewardAmount.ToString("n0");
            _buyCostLabel.text = config.FavorCostSpeedUp.ToString();

            _inProgressContainer.SetActive(config.Mode == Mode.InProgress);
            _readyToDeliverContainer.SetActive(config.Mode == Mode.ReadyToDeliver);
            _deliveredContainer.SetActive(config.Mode == Mode.Delivered);

            bool craftReady = config.IsCraftingOrReady && config.TimeWhenCraftReady <= TimeUtils.Now;
            _makeButton.SetActive(!craftReady);
            _collectButton.SetActive(craftReady);
        }

        public void OnCollectPressed()
        {
            _delegate.Collect();
        }

        public void OnBuyPressed()
        {
            _delegate.BuyItem();
        }

        public void OnMakePressed()
        {
            _delegate.PerformAction();
        }

        public void OnDeliverPressed()
        {
            _delegate.DeliverOrder();
        }
    }
}

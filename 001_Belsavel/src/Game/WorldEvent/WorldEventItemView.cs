/*
 * Row view for one world-event reward. Configure stores a delegate and a data source, then Refresh
 * copies the name, quantity, threshold, icon and 3D reward into the widgets. Refresh also switches
 * between the earned and not-earned layouts by the data source's ConditionsMet flag. Button
 * presses go straight to the delegate. BackgroundRect reads the flag live, so it follows the data
 * source even when Refresh has not been rerun. Cleanup releases the 3D reward image.
 */
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game.WorldEvent
{
	public class WorldEventItemView : MonoBehaviour, IConfigurable<WorldEventItemViewConfig>
	{
		[SerializeField]
		private UI3DImage _rewardImage;

		[SerializeField]
		private Image _resourceImage;

		[SerializeField]
		private FontController _rewardNameLabel;

		[SerializeField]
		private FontController _rewardQuantityLabel;

		[SerializeField]
		private GameObject _rewardQuantityContainer;

        [SerializeField]
        private FontController _favorCostLabel;

        [SerializeField]
        private FontController _thresholdLabel;

        [SerializeField]
        private RectTransform _infoButtonRect;

        [SerializeField]
        private GameObject _nodeObject;

        [SerializeField]
        private RectTransform _earnedBackground;

        [SerializeField]
        private GameObject _earnedContainer;

        [SerializeField]
        private GameObject _notEarnedContainer;

        [SerializeField]
        private RectTransform _notEarnedBackground;

        [SerializeField]
        private GameObject _buyButtonContainer;
		
        private IWorldEventItemViewDelegate _delegate;

        private IWorldEventItemViewDataSource _dataSource;

        public RectTransform BackgroundRect
        {
            get
            {
                if (_dataSource.ConditionsMet)
                {
                    return _earnedBackground;
                }
                else
                {
                    return _notEarnedBackground;
                }
            }
        }

        public RectTransform InfoButtonRect
        {
            get { return _infoButtonRect; }
        }

		public void Configure(WorldEventItemViewConfig config)
		{
            _delegate = config.Delegate;
            _dataSource = config.DataSource;
			Refresh();
		}
		
		public void Cleanup()
		{
			_rewardImage.Cleanup();
		}

		public void Refresh()
		{
			_rewardNameLabel.text = _dataSource.RewardName;

            int quantity = _dataSource.RewardQuantity;
            // The quantity badge appears only above 1; 1500 shows as x1,500 under an English
            // culture with the n0 format, while 1 hides the badge and leaves the old label text.
            _rewardQuantityContainer.SetActive(quantity > 1);
            if (quantity > 1)
            {
                _rewardQuantityLabel.text = string.Format("x{0}", quantity.ToString("n0"));
            }
            
            _thresholdLabel.text = _dataSource.Threshold.ToString();

            SpriteBehaviourExtensions.AsyncLoadSprite(_resourceImage, _dataSource.ResourceImageName);

            // Earned rows show the node, the earned container and the earned background. Unearned
            // rows show the other pair, plus the buy button when the item is purchasable.
            bool initialEarnedState = _dataSource.ConditionsMet;
            _nodeObject.SetActive(initialEarnedState);
            _earnedContainer.SetActive(initialEarnedState);
            _earnedBackground.gameObject.SetActive(initialEarnedState);
            _notEarnedContainer.SetActive(!initialEarnedState);
            _notEarnedBackground.gameObject.SetActive(!initialEarnedState);
            _buyButtonContainer.SetActive(!initialEarnedState && _dataSource.Purchasable);

            // The favor cost is formatted only for unearned items; earned rows keep whatever text
            // the label already had.
            if (!_dataSource.ConditionsMet)
            {
                _favorCostLabel.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_dataSource.FavorCost);
            }

			_rewardImage.Setup(_dataSource.RewardPrefabName, _dataSource.RewardImageName, true);
		}

        public void OnInfoButtonPressed()
        {
            _delegate.OnInfoButtonPressed();
        }

        public void OnBuyButtonPressed()
        {
            _delegate.OnBuyButtonPressed();
        }
	}
}

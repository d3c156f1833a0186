/*
 * Renders the construction dialog for a LocationConstructionViewController. It shows the name,
 * image, reward rows and repair time, plus either a repair button or a buy-all button with its
 * cost. Configure stores the controller and fills the fields, and the two button handlers forward
 * to the controller. When the view begins to show, it asks the controller to refresh the
 * parts-needed views, and on dismissal it releases the 3D image.
 */
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class LocationConstructionView : MonoBehaviour, IConfigurable<LocationConstructionViewController>, IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
    {
		[SerializeField] private GameObject _partsContainer;
		[SerializeField] private GameObject _masteryRewardContainer;
		[SerializeField] private GameObject _populationRewardContainer;
		[SerializeField] private GameObject _repairNowButtonContainer;
		[SerializeField] private GameObject _buyAllButtonContainer;

		[SerializeField] private UI3DImage _itemImage;
        [SerializeField] private FontController _headerText;
        [SerializeField] private FontController _masteryRewardText;
        [SerializeField] private FontController _populationRewardText;
        [SerializeField] private FontController _buyAllCostText;
		[SerializeField] private FontController _repairTimeText;
		
		private LocationConstructionViewController _controller;

		public GameObject PartContainer
		{
			get
			{
				return _partsContainer;
			}
		}

		void Awake()
		{
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
		}
		
		void OnDestroy()
		{
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
		}

        public void Configure(LocationConstructionViewController data)
        {
            _controller = data;
			_headerText.text = _controller.POIName;
			
			_itemImage.Setup(_controller.ItemPrefabName, _controller.ItemThumbnail, true);
			
			// Under an English culture the "n0" format turns 2500 into "+2,500"; each reward row
			// is hidden when its value is 0 or less.
			_populationRewardText.text = "+" + _controller.PopulationReward.ToString("n0");
			_populationRewardContainer.SetActive(_controller.PopulationReward > 0);
			
			_masteryRewardText.text = "+" + _controller.MasteryReward.ToString("n0");
			_masteryRewardContainer.SetActive(_controller.MasteryReward > 0);

			// Exactly one of the two buttons is active: repair when no parts are missing, buy-all
			// when some are.
			_repairNowButtonContainer.SetActive(!_controller.NeedsParts);
			_buyAllButtonContainer.SetActive(_controller.NeedsParts);

			// The repair time is cast from the controller's value to int before the formatter
			// runs.
			_repairTimeText.text = TimeUtils.FormatInShortHMS((int)_controller.TimeToRepair);
			// The cost label is written only when parts are missing; otherwise it keeps whatever
			// text it had, while its button stays hidden.
			if(_controller.NeedsParts)
			{
				_buyAllCostText.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.BuyAllCost);
			}
        }

        public void OnViewShowBegin(GameObject view)
        {
            // Skips the refresh when Configure has not run yet.
            if (_controller != null)
            {
                _controller.RefreshPartsNeededViewControllers();
            }
        }

        public void OnViewDismiss(GameObject view)
        {
            if (_itemImage != null)
            {
                _itemImage.Cleanup();
            }
        }

        /// <summary>
        /// Both button handlers rely on Configure having set _controller.
        /// </summary>
        public void OnBuyAllTapped()
        {
			_controller.OnBuyAllTapped();
        }

        public void OnRepairTapped()
        {
			_controller.OnRepairTapped();
        }
    }
}

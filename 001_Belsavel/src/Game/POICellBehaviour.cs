/*
 * Drives a point-of-interest cell's upgrade prompt and construction dialog. It uses a POIModel for
 * upgrade data and an AppCellBuildingModel for build timing. Awake connects the cell-refresh,
 * storage and currency events to RefreshCTAState, and a cell refresh first rebuilds both models
 * from the cell's current item. Unlike DiscoverableLocationCellBehaviour, neither the prompt nor
 * the tap handler checks the cell's required expansion. The class also feeds the construction
 * dialog as its ILocationConstructionDelegate and forwards parts purchases and upgrades to the
 * model.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.Game.Items;
using Belsavel.InputHandling;
using Belsavel.Items;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class POICellBehaviour : MonoBehaviour, IAppUpgradingDelegate, ILocationConstructionDelegate, Belsavel.CellBoard.ICTATap
    {
        /// <summary>
        /// Assigned in Awake before the first RefreshCTAState, which calls it through ShowCTA and
        /// HideCTA.
        /// </summary>
        private Belsavel.CellBoard.CTATappableBehaviour _cta;
        private POIModel _model;
        private AppCellBuildingModel _cellBuildingModel;
        private AppCell _cell;
        /// <summary>
        /// Same prompt state name as the discoverable-location behaviour.
        /// </summary>
        private string _repairCTAName = "RawGoodsUpgradeAvailable";

        void Awake()
        {
            // Requires an AppCell on this GameObject; later members use _cell without a null
            // check.
            _cell = gameObject.GetComponent<AppCell>();
            _model = new POIModel(_cell.ItemId, _cell.CellId);
            _cellBuildingModel = new AppCellBuildingModel(_cell.CellId);

            _cell.CellItemRefreshed += HandleCellItemRefreshed;
            // Subscriptions to these storage and currency events must be matched by the removals
            // in OnDestroy.
            BoardStorageManager.OnStorageChanged += HandleOnStorageChanged;
            LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged += HandleOnUserCurrencyChanged;
            _cta = gameObject.GetOrAddComponent<CTATappableBehaviour>();
            RefreshCTAState();
        }

        void OnDestroy()
        {
            // Only the cell unsubscribe is guarded; the other two handlers are removed in every
            // case.
            if (_cell != null)
            {
                _cell.CellItemRefreshed -= HandleCellItemRefreshed;
            }
            BoardStorageManager.OnStorageChanged -= HandleOnStorageChanged;
            LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= HandleOnUserCurrencyChanged;
        }

        void HandleCellItemRefreshed(Belsavel.CellBoard.Cell sender)
        {
			// Rebuilding from the current item id keeps the upgrade and timing data in step after
			// the cell's item changes.
			_model = new POIModel(_cell.ItemId, _cell.CellId);
            _cellBuildingModel = new AppCellBuildingModel(_cell.CellId);
            RefreshCTAState();
        }

        void HandleOnStorageChanged()
        {
            RefreshCTAState();
        }

        void HandleOnUserCurrencyChanged(CurrencyType currencyType)
        {
            // Only soft-currency changes cause a refresh.
            if (currencyType == CurrencyType.SOFT)
            {
                RefreshCTAState();
            }
        }

        private void RefreshCTAState()
        {
            // Four conditions must all hold: no pending tap, no build in progress, a next level
            // exists and no parts are missing. For example, during a build IsBuilding is true, so
            // the prompt stays hidden even with all parts in hand.
            if (!_cellBuildingModel.NeedsTap &&
				!_cellBuildingModel.IsBuilding &&
				_model.HasUpgrade &&
                !NeedsParts)
            {
                ShowCTA(_repairCTAName, this);
            }
            else
            {
                HideCTA();
            }
        }

        public int Population
        {
            get
            {
                // The item-based properties load the next-level item again on every read.
                var upgradedItem = ItemFactory.LoadById<IAppItem>(_model.UpgradedItemId(_cell));
                return upgradedItem.Population;
            }
        }

        public int Mastery
        {
            get
            {
                var upgradedItem = ItemFactory.LoadById<IAppItem>(_model.UpgradedItemId(_cell));
                return upgradedItem.BonusMasteryStars;
            }
        }

		public int TimeToRepair
		{
			get
			{
				// BuildMaturity of the next-level item, which the construction view shows as the
				// repair time.
				var upgradedItem = ItemFactory.LoadById<ICellBoardItem>(_model.UpgradedItemId(_cell));
				return upgradedItem.BuildMaturity;
			}
		}

        public ConstructablePartList RepairItems
        {
            get
            {
                return _model.PartsList;
            }
        }

        public bool UpgradeAvailable
        {
            get
            {
                return _model.HasUpgrade;
            }
        }

        public int BuyMissingPartsCost
        {
            get
            {
                return _model.BuyAllCost;
            }
        }

        public bool NeedsParts
        {
            get
            {
                return _model.NeedsParts;
            }
        }

        public int UpgradedItemId
        {
            get { return _model.UpgradedItemId(_cell); }
        }

        public ulong CellId
        {
            get { return _cell.CellId; }
        }

        public string BuildingItemName
        {
            get
            {
                var upgradedItem = ItemFactory.LoadById<IAppItem>(_model.UpgradedItemId(_cell));
                return upgradedItem.Item.Name;
            }
        }

        public string BuildingItemImageName
        {
            get
            {
                var upgradedItem = ItemFactory.LoadById<IAppItem>(_model.UpgradedItemId(_cell));
                return upgradedItem.CellBoardItem.Thumbnail;
            }
        }

        public string BuildingItemPrefabName
        {
            get
            {
                var upgradedItem = ItemFactory.LoadById<IAppItem>(_model.UpgradedItemId(_cell));
                return upgradedItem.UIImagePrefabName;
            }
        }

        public long Maturity
        {
            get
            {
                return _cellBuildingModel.Maturity;
            }
        }

        public long MatureTime
        {
            get
            {
                return _cellBuildingModel.MatureTime;
            }
        }

		public long TimeLeft
		{
			get
			{
				return _cellBuildingModel.TimeLeft;
			}
		}

        public long TimeElapsed
        {
            get
            {
                return _cellBuildingModel.TimeElapsed;
            }
        }

        public long BuildStartTime
        {
            get
            {
                return _cellBuildingModel.BuildStartTime;
            }
        }

        public int FertilizeCost
        {
            get
            {
                return _cellBuildingModel.FertilizeCost;
            }
        }

        /// <summary>
        /// Returns false without showing any message when the user cannot afford the hard-currency
        /// cost; otherwise returns the building model's fertilize result.
        /// </summary>
        public bool FertilizeBuilding()
        {
            if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(FertilizeCost, CurrencyType.HARD))
            {
                return false;
            }

            if (!_cellBuildingModel.FertilizeBuilding())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Begins the upgrade only after a successful purchase; true means the parts were bought,
        /// even if the cell then refuses the upgrade.
        /// </summary>
        public bool BuyMissingParts()
        {
            if (_model.BuyMissingParts())
            {
                BeginUpgrade();
                return true;
            }
            return false;
        }

		public void BeginUpgrade()
		{
			// The prompt is hidden only when the cell accepted the upgrade.
			if(_model.UpgradeBuilding())
			{
				HideCTA();
			}
		}

	    /// <summary>
	    /// The argument is never read, which lets OnCTATap pass null. The dialog opens only when
	    /// nothing is building and a next level exists. The fallback tap sound plays whenever the
	    /// item has no tap audio action.
	    /// </summary>
	    private void OnObjectTapEnded(TappableObject tappableObject)
        {
            if(!_cellBuildingModel.IsBuilding && UpgradeAvailable)
            {
                var viewController = new LocationConstructionViewController(this);
                LocationConstructionViewController.Present(viewController, ViewPresentation.Immediate);
            }
            var actionName = _cell.AppItem.AudioActionOnTap;
            if (string.IsNullOrEmpty (actionName)) {
                Singleton<Belsavel.Audio.AudioController>.Instance.PlaySFXNoOverlapForAction("buttonTap", 10, 1.0f);
            }
        }

        public void ShowCTA(string ctaStateName, Belsavel.CellBoard.ICTATap del)
        {
            _cta.ShowTappableCTAForState(ctaStateName, del);
        }

        public void HideCTA()
        {
            _cta.HideCTA();
        }

        /// <summary>
        /// Called by the prompt component when the prompt shown in RefreshCTAState is tapped.
        /// </summary>
        public void OnCTATap()
        {
            OnObjectTapEnded(null);
        }
    }
}

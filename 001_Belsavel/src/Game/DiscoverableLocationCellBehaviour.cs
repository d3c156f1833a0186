/*
 * Attaches to a board cell and drives its upgrade prompt and the dialogs that a tap opens. Awake
 * reads the AppCell on the same object. It builds a DiscoverableLocationModel for upgrade and
 * parts data and an AppCellBuildingModel for build timing, subscribes to cell-refresh, storage and
 * currency events, and sets the prompt's first state. Each of those events reruns RefreshCTAState,
 * and a cell refresh first rebuilds both models so that they follow the cell's current item. The
 * class is also the ILocationConstructionDelegate that the construction dialog reads, and its
 * purchase and upgrade methods forward to the two models.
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
    /// <summary>
    /// Taps reach OnObjectTapEnded through OnCTATap, because ShowCTA passes this object as the
    /// prompt's delegate.
    /// </summary>
    public class DiscoverableLocationCellBehaviour : MonoBehaviour, IAppUpgradingDelegate, ILocationConstructionDelegate, Belsavel.CellBoard.ICTATap
    {
        /// <summary>
        /// Found or added in Awake before the first RefreshCTAState, which needs it because ShowCTA
        /// and HideCTA call it directly.
        /// </summary>
        private Belsavel.CellBoard.CTATappableBehaviour _cta;
        /// <summary>
        /// Both models are replaced whenever the cell's item is refreshed, so they are not null
        /// after Awake.
        /// </summary>
        private DiscoverableLocationModel _model;
        private AppCellBuildingModel _cellBuildingModel;
        private AppCell _cell;
        /// <summary>
        /// State name handed to the prompt component when the upgrade prompt is shown;
        /// POICellBehaviour uses the same name.
        /// </summary>
        private string _repairCTAName = "RawGoodsUpgradeAvailable";

        public ulong CellId
        {
            get { return _cell.CellId; }
        }

        void Awake()
        {
            // Requires an AppCell on this GameObject; later members read _cell without a null
            // check.
            _cell = gameObject.GetComponent<AppCell>();
            _model = new DiscoverableLocationModel(_cell.ItemId, _cell.CellId);
            _cellBuildingModel = new AppCellBuildingModel(_cell.CellId);

            _cell.CellItemRefreshed += HandleCellItemRefreshed;
            // These storage and currency events are not owned by this component, so OnDestroy must
            // remove the same handlers.
            BoardStorageManager.OnStorageChanged += HandleOnStorageChanged;
            LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged += HandleOnUserCurrencyChanged;
            _cta = gameObject.GetOrAddComponent<CTATappableBehaviour>();
            RefreshCTAState();
        }

        void OnDestroy()
        {
            // Only the cell unsubscribe is guarded; the storage and currency handlers are removed
            // in every case.
            if (_cell != null)
            {
                _cell.CellItemRefreshed -= HandleCellItemRefreshed;
            }
            BoardStorageManager.OnStorageChanged -= HandleOnStorageChanged;
            LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= HandleOnUserCurrencyChanged;
        }

        void HandleCellItemRefreshed(Belsavel.CellBoard.Cell sender)
        {
			// New models are built from the cell's current item id, so HasUpgrade, PartsList and
			// the costs describe the item after an upgrade or swap.
			_model = new DiscoverableLocationModel(_cell.ItemId, _cell.CellId);
            _cellBuildingModel = new AppCellBuildingModel(_cell.CellId);
            RefreshCTAState();
        }

        void HandleOnStorageChanged()
        {
            RefreshCTAState();
        }

        void HandleOnUserCurrencyChanged(CurrencyType currencyType)
        {
            // Only soft-currency changes trigger a refresh; changes to other currency types are
            // ignored here.
            if (currencyType == CurrencyType.SOFT)
            {
                RefreshCTAState();
            }
        }

        private void RefreshCTAState()
        {
            // The prompt shows only when all five conditions hold: no pending tap, no build in
            // progress, a next level exists, the cell's expansion is unlocked and no parts are
            // missing. For example, if an upgrade exists but one part is short, NeedsParts is true
            // and the prompt is hidden.
            if (!_cellBuildingModel.NeedsTap &&
				!_cellBuildingModel.IsBuilding &&
				_model.HasUpgrade &&
				_cell.HasRequiredExpansion &&
                !NeedsParts)
            {
                ShowCTA(_repairCTAName, this);
            }
            else
            {
                HideCTA();
            }
        }

        /// <summary>
        /// The item-based properties below load the next-level item again on every read instead of
        /// caching it.
        /// </summary>
        public int UpgradedItemId
        {
            get
            {
				// The model takes the id from its own upgrade data; it does not read the cell
				// argument.
				return _model.UpgradedItemId(_cell);
            }
        }

        public int Population
        {
            get
            {
                var upgradedItem = ItemFactory.LoadById<IAppItem>(UpgradedItemId);
                return upgradedItem.Population;
            }
        }

        public int Mastery
        {
            get
            {
                var upgradedItem = ItemFactory.LoadById<IAppItem>(UpgradedItemId);
                return upgradedItem.BonusMasteryStars;
            }
        }

		/// <summary>
		/// Reads BuildMaturity from the next-level item, loaded as ICellBoardItem;
		/// LocationConstructionView formats this value as the repair time.
		/// </summary>
		public int TimeToRepair
		{
			get
			{
				var upgradedItem = ItemFactory.LoadById<ICellBoardItem>(UpgradedItemId);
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

        public string BuildingItemName
        {
            get
            {
                var upgradedItem = ItemFactory.LoadById<IAppItem>(UpgradedItemId);
                return upgradedItem.Item.Name;
            }
        }

        public string BuildingItemImageName
        {
            get
            {
                var upgradedItem = ItemFactory.LoadById<IAppItem>(UpgradedItemId);
                return upgradedItem.CellBoardItem.Thumbnail;
            }
        }

        public string BuildingItemPrefabName
        {
            get
            {
                var upgradedItem = ItemFactory.LoadById<IAppItem>(UpgradedItemId);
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
        /// Checks hard-currency affordability first; if the user cannot pay, a failure message
        /// dialog is shown at once and nothing is spent. Otherwise the building model's own
        /// fertilize result is returned.
        /// </summary>
        public bool FertilizeBuilding()
        {
            if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(FertilizeCost, CurrencyType.HARD))
            {
                var message = new MessageViewController(AppSharedStrings.FailMessageTitle, AppSharedStrings.FailMessageBodyNotEnoughFavor, "MessageDialog");

                MessageViewController.Present(message, ViewPresentation.Immediate);
                return false;
            }

            if (!_cellBuildingModel.FertilizeBuilding())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts the upgrade only if the parts purchase succeeded; the return value reports the
        /// purchase, not whether the upgrade began.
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
			// Hides the prompt only when the cell accepted the upgrade; if the cell refuses, the
			// prompt stays as it was.
			if(_model.UpgradeBuilding())
			{
				HideCTA();
			}
		}

	    /// <summary>
	    /// Reached through OnCTATap with a null argument, which is never read. A locked expansion
	    /// comes first and shows the locked dialog. Otherwise the construction dialog opens only
	    /// when nothing is building and an upgrade exists. In every branch the fallback tap sound
	    /// plays when the item has no tap audio action.
	    /// </summary>
	    private void OnObjectTapEnded(TappableObject tappableObject)
        {
            if (!_cell.HasRequiredExpansion)
            {
                // Passes the current item id; the locked-dialog controller looks up the next level
                // itself.
                var lockedController = new DiscoverableLocationLockedViewController(_cell.ItemId);
                DiscoverableLocationLockedViewController.Present(lockedController, ViewPresentation.Immediate);
            }
            else if(!_cellBuildingModel.IsBuilding && UpgradeAvailable)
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
        /// Called by the prompt component when its prompt is tapped.
        /// </summary>
        public void OnCTATap()
        {
            OnObjectTapEnded(null);
        }
    }
}

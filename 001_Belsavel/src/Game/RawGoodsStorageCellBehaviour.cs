/*
 * A board cell component for a raw goods storage building. It creates an AppStorageModel for its
 * cell and shows a marker when an upgrade is ready or storage is full. Tapping the marker or the
 * building opens the raw goods storage dialog. Start wires tap audio, the tap-to-open component,
 * city hall level changes and the model's StorageChanged event to HandleSetup, which recomputes
 * the marker. OnDestroy removes the same handlers. The level requirement and coin cost come from
 * the upgrade target item and the first upgrade part.
 */
using UnityEngine;
using UnityEngine.UI;

using Belsavel.Audio;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.InputHandling;
using Belsavel.UI;
using Belsavel.Items;

using Belsavel.Game.Items;

namespace Belsavel.Game
{
    [RequireComponent(typeof(Cell))]
    public class RawGoodsStorageCellBehaviour : StorageCellBehaviour
    {
        const string STORAGE_UPGRADE_READY = "StorageUpgradeReady";
        const string STORAGE_FULL = "StorageFull";

        private void Start()
        {
            var button = gameObject.GetOrAddComponent<AudioOnObjectTapEnded>();
            button.ActionForAudio = "tapStorage";

            gameObject.GetOrAddComponent<ShowRawGoodsStorageOnSelected>();
            AppUserInfo.OnAppUserInfoChanged += HandleOnAppUserInfoChanged;

            // If the cell's item is still loading, collider setup waits for the loaded event.
            // Otherwise it runs at once, because the loaded object already exists.
            if (Cell.item.IsLoadingItem)
            {
                Cell.item.CellItemLoaded += HandleCellItemLoaded;
            }
            else
            {
                HandleCellItemLoaded();
            }

            // This cast relies on LoadStorageModel having produced an AppStorageModel.
            _appStorageModel.StorageChanged += HandleSetup;
        }
        
        protected override void OnDestroy()
        {
            AppUserInfo.OnAppUserInfoChanged -= HandleOnAppUserInfoChanged;
            Cell.item.CellItemLoaded -= HandleCellItemLoaded;

            _appStorageModel.StorageChanged -= HandleSetup;
            base.OnDestroy();
        }

        void HandleCellItemLoaded()
        {
            SetColliderValues();
        }

        void HandleOnAppUserInfoChanged(AppUserInfo.AppUserInfoKeyType keyType)
        {
            // Only city hall level changes are acted on, because the upgrade marker depends on the
            // city hall level through CanBeUpgraded.
            if (keyType == AppUserInfo.AppUserInfoKeyType.CityHallLevel)
            {
                HandleSetup();
            }
        }

        protected override void HandleSetup()
        {
            base.HandleSetup();

            if (_appStorageModel != null)
            {
                // An available upgrade takes precedence over the full marker. When neither
                // applies, any marker is hidden.
                if (CanBeUpgraded())
                {
                    ShowCTA(STORAGE_UPGRADE_READY, this);
                }
                else if (StorageFull())
                {
                    ShowCTA(STORAGE_FULL, this);
                }
                else
                {
                    HideCTA();
                }
            }
        }

        protected override StorageModel LoadStorageModel()
        {
            // The type returned here is what the _appStorageModel cast below depends on.
            return new AppStorageModel(StorageType, Cell.CellId, Cell.item.ItemId);
        }

        public static RawGoodsStorageCellBehaviour GetDefaultCellBehaviour()
        {
            // This finds the first board cell in the given item category pair. It returns null
            // when there is no such cell or no live Cell for its id.
            var message = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithItemCategory(9, 2).GetFirst();
            if (message == null)
            {
                return null;
            }

            var cell = Cell.GetCellWithCellId(message.BaseCell.cellId);

            if (cell == null)
            {
                return null;
            }

            return cell.GetRequiredComponent<RawGoodsStorageCellBehaviour>();
        }

        /// <summary>
        /// This casts the base model, which LoadStorageModel sets to an AppStorageModel. Any other
        /// model type would make the cast throw.
        /// </summary>
        AppStorageModel _appStorageModel { get { return (AppStorageModel)_storageModel; } }

        public override void OnCTATap()
        {
            RawGoodsStorageViewController.Present(new RawGoodsStorageViewController(this), ViewPresentation.Immediate);
        }

        /// <summary>
        /// This adds a city hall level check to the base rules, so the upgrade marker stays hidden
        /// until the player's level reaches the target item's requirement.
        /// </summary>
        protected override bool CanBeUpgraded()
        {
            if (!base.CanBeUpgraded())
                return false;

            // Do not show CTA if level requirement is not met
            if (GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel < LevelRequirement)
                return false;

            return true;
        }

        /// <summary>
        /// This reads the required city hall level from the upgrade target item. It needs an
        /// upgrade to exist, because UpgradedItemId reads UpgradedItem.
        /// </summary>
        public int LevelRequirement { get {
            var upgradedItemId = _appStorageModel.UpgradedItemId(null);
            var upgradedItem = ItemFactory.LoadById<IAppItem>(upgradedItemId);
            return upgradedItem.RequiredCityHallLevel;
        }}

        /// <summary>
        /// The cost is the quantity of the first upgrade part when that part is currency. An empty
        /// part list, a null first part or a non-currency first part gives 0.
        /// </summary>
        public int Cost { get {
            var parts = PartsForUpgrade;
            if (parts.Count > 0)
            {
                var part = parts[0];
                if (part != null && part.IsCurrency)
                    return part.QuantityNeeded;
            }

            return 0;

        }}

        /// <summary>
        /// The loaded item's BoxCollider becomes the cell's bounding volume and is then disabled.
        /// After that the collider no longer takes part in physics or raycasts itself.
        /// </summary>
        void SetColliderValues()
        {
            var boxCollider = Cell.item.LoadedItem.gameObject.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                Cell.SetItemBoundingVolume(boxCollider);
                boxCollider.enabled = false;
            }
        }
    }
}

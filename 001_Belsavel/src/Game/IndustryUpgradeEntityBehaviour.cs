/*
 * Shows a tappable upgrade-available CTA on an industry cell and opens the upgrade dialog. Awake
 * adds the CTA component and subscribes to mastery-star changes. Start finds the parent Cell and
 * MultiEntityItem, subscribes to their refresh and load events, and runs Setup. Setup hides any
 * shown CTA and rechecks, and the check shows the CTA only when the cell is out of build state and
 * its upgrade is unlocked. OnDestroy destroys the CTA component and removes the subscriptions.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.GlobalCraftQueue;
using Belsavel.InputHandling;
using Belsavel.UI;
using UnityEngine;

using EntityList = Belsavel.Game.AppEntityList;
using EntityDictionaryMessage = Belsavel.Items.EntityDictionaryMessage;
using ItemListMessage = Belsavel.Items.ItemListMessage;
using ItemDictionaryMessage = Belsavel.Items.ItemDictionaryMessage;

namespace Belsavel.Game
{
    public class IndustryUpgradeEntityBehaviour : MonoBehaviour, ICTATap
    {
        private const string kUpgradeAvailableCTA = "IndustryUpgradeAvailable";

        private IndustryCellBehaviour _industryCellBehaviour;
        private Cell _cell;
        private MultiEntityItem _multiEntityItem;
        
        // Behaviours
        private CTATappableBehaviour _cta;
        
        /// <summary>
        /// True while the upgrade CTA is shown; it keeps the CTA from being shown twice.
        /// </summary>
        private bool _upgradeAvailable;

        #region Unity Lifecycle

        private void Awake()
        {
            _upgradeAvailable = false;

            // This behaviour owns the component and destroys it in OnDestroy.
            _cta = gameObject.AddComponent<CTATappableBehaviour>();

            AppItemSummaries.OnMasteryStarsChanged += HandleOnMasteryStarsChanged;
        }

        private void Start()
        {
            // Either parent may be missing; the matching subscription is then skipped.
            _cell = gameObject.GetComponentInParent<Cell>();
            if (_cell != null)
            {
                _cell.CellItemRefreshed += HandleCellItemRefreshed;
            }

            _multiEntityItem = gameObject.GetComponentInParent<MultiEntityItem>();
            if (_multiEntityItem != null)
            {
                _multiEntityItem.EntityItemsLoaded += HandleEntityItemsLoaded;
            }

            Setup();
        }

        private void OnDestroy()
        {
            Destroy(_cta);

            AppItemSummaries.OnMasteryStarsChanged -= HandleOnMasteryStarsChanged;

            if (_cell != null)
            {
                _cell.CellItemRefreshed -= HandleCellItemRefreshed;
            }

            if (_multiEntityItem != null)
            {
                _multiEntityItem.EntityItemsLoaded -= HandleEntityItemsLoaded;
            }
        }

        #endregion

        #region Listeners
        
        void Setup()
        {
            // Re-read on every refresh, since the cell's item may have changed.
            _industryCellBehaviour = gameObject.GetComponentInParent<IndustryCellBehaviour>();

            // Resetting the flag lets CheckUpgradeAvailability show the CTA again for the
            // refreshed item.
            if (_upgradeAvailable)
            {
                _cta.HideCTA();
                _upgradeAvailable = false;
            }

            CheckUpgradeAvailability();
        }

        void HandleCellItemRefreshed(Cell sender)
        {
            Setup();
        }

        void HandleEntityItemsLoaded()
        {
            _cta.RefreshContainer();
        }

        void HandleOnMasteryStarsChanged()
        {
            // Mastery changes can only show the CTA, never hide it; hiding happens only in Setup.
            CheckUpgradeAvailability();
        }
        
        #endregion

        #region ICTATap
        
        void CheckUpgradeAvailability()
        {
            // Does nothing when no IndustryCellBehaviour was found or the CTA is already shown.
            if (!_upgradeAvailable && _industryCellBehaviour != null && !_industryCellBehaviour.IsInBuildState && _industryCellBehaviour.IsUpgradeUnlocked)
            {
                _upgradeAvailable = true;
                _cta.ShowTappableCTAForState(kUpgradeAvailableCTA, this);
            }
        }

        public void OnCTATap()
        {
            ShowUpgradeDialogView();
        }
        
        #endregion

        #region Input Handling

        void OnObjectTapEnded(TappableObject tappableObject)
        {
            // A tap that ended as a hold is ignored.
            if (tappableObject.IsHolding)
            {
                return;
            }

            // This path tests HasUpgrade, while the CTA path tests IsUpgradeUnlocked.
            if (!_industryCellBehaviour.IsInBuildState && _industryCellBehaviour.HasUpgrade)
            {
                ShowUpgradeDialogView();
            }
        }

        #endregion

        #region UI
        void ShowUpgradeDialogView()
        {
            // The dialog is built for this cell's IndustryCellBehaviour and presented immediately.
            var fic = new UpgradeBuildingViewController(_industryCellBehaviour);
            UpgradeBuildingViewController.Present(fic, ViewPresentation.Immediate);
        }
        #endregion
    }
}

/*
 * Presents the construction dialog for a point-of-interest building and relays its actions back to
 * the building behaviour passed in. The behaviour is used through ILocationConstructionDelegate.
 * The display properties fall back to zero, empty or false when it is null, while the pool,
 * logging and action methods use it directly. Present stores a PresentViewRequest whose ShowView
 * loads the dialog, configures the view and logs a view event; the view then fills a pool of part
 * rows through the pool-delegate methods here. Dismiss cancels the request, hides the dialog and
 * logs a close, and OnViewDismiss clears the pool and releases the request and view.
 */
using Belsavel.CellBoard;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Currency;
using UnityEngine;

namespace Belsavel.Game
{
    public class LocationConstructionViewController : IViewEventSubscriber, IViewDismissSubscriber, IViewControllerPoolDelegate<PartsNeededItemViewController>
    {
        private Dialog _dialog;
        private PresentViewRequest _presentViewRequest;
        private LocationConstructionView _poiView;
        private ViewControllerPool<PartsNeededItemViewController> _partsNeededViewControllerPool;
        private ILocationConstructionDelegate _poiCellBehaviour;

        public long TimeToRepair
        {
            get 
            { 
                if(_poiCellBehaviour == null)
                {
                    return 0;
                }

                return _poiCellBehaviour.TimeToRepair; 
            }
        }

        public int PopulationReward
        {
            get
            {
                if (_poiCellBehaviour == null)
                {
                    return 0;
                }

                return _poiCellBehaviour.Population;
            }
        }
        
        public int MasteryReward
        {
            get 
            { 
                if(_poiCellBehaviour == null)
                {
                    return 0;
                }

                return _poiCellBehaviour.Mastery;
            }
        }

        public string POIName 
        {
            get 
            {
                if(_poiCellBehaviour == null)
                {
                    return string.Empty;
                }

                return _poiCellBehaviour.BuildingItemName;
            }
        }

        public string ItemPrefabName 
        {
            get 
            {
                if(_poiCellBehaviour == null)
                {
                    return string.Empty;
                }

                return _poiCellBehaviour.BuildingItemPrefabName;
            }
        }

        public string ItemThumbnail 
        {
            get 
            {
                if(_poiCellBehaviour == null)
                {
                    return string.Empty;
                }

                return _poiCellBehaviour.BuildingItemImageName;
            }
        }

        public int BuyAllCost
        {
            get 
            {
                if(_poiCellBehaviour == null)
                {
                    return 0;
                }

                return _poiCellBehaviour.BuyMissingPartsCost;
            }
        }

        public bool NeedsParts 
        {
            get 
            {
                if(_poiCellBehaviour == null)
                {
                    return false;
                }

                return _poiCellBehaviour.NeedsParts;
            }
        }
            
        public LocationConstructionViewController(MonoBehaviour data)
        {
            // The explicit cast throws InvalidCastException when the behaviour does not implement
            // ILocationConstructionDelegate. A null argument stays null and makes the display
            // properties return their defaults.
            _poiCellBehaviour = (ILocationConstructionDelegate)data;
            // The pool calls back into this controller for its count and to create and configure
            // each row.
            _partsNeededViewControllerPool = new ViewControllerPool<PartsNeededItemViewController> (this);
        }

        public static void Present(LocationConstructionViewController controller, ViewPresentation type)
        {
            // The request is stored so that ShowView can attach its load request and Dismiss or
            // OnViewDismiss can later cancel or remove it.
            controller._presentViewRequest = new PresentViewRequest(controller.ShowView, type);
            controller._presentViewRequest.Push();
        }

        private void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
            
            // Keeping the load request on the presentation request lets Dismiss cancel a dialog
            // that has not finished loading.
            _presentViewRequest.ViewLoadRequest = ViewManagerRegistry.MainViewManager.Create<Dialog>("UpgradePOIDialog",
                delegate(Dialog dialog)
                {
                    _dialog = dialog;
                    _poiView = dialog.GetComponent<LocationConstructionView>();
                    _poiView.Configure(this);

                    dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                    dialog.SubscribeToViewEvents(this);
                    dialog.Show();

                    // The cell is looked up by the behaviour's cell id only to log its item id
                    // with the view event.
                    var cell = Cell.GetCellWithCellId (_poiCellBehaviour.CellId);

                    CoreLoopTrackUtils.LogCore ("GameActions", "View", "POI", "Dialog", cell.ItemId.ToString (), string.Empty, string.Empty);
                });
        }

        public void Dismiss()
        {
            // Cancel runs even when the dialog is already showing. Hiding and clearing the
            // reference happen only once a dialog has been delivered.
            _presentViewRequest.Cancel();
            
            if (_dialog != null)
            {
                _dialog.Hide();
                _dialog = null;
            }
            // The close event is logged on every Dismiss call, whether or not a dialog was shown.
            var cell = Cell.GetCellWithCellId (_poiCellBehaviour.CellId);

            CoreLoopTrackUtils.LogCore ("GameActions", "Close", "POI", "Dialog", cell.ItemId.ToString (), string.Empty, string.Empty);
        }

        public void OnViewDismiss(GameObject view)
        {
            // The pool is cleared while the view reference still exists; then the request is
            // removed and the view released.
            _partsNeededViewControllerPool.Clear ();

            _presentViewRequest.Remove();
            
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);

            _poiView = null;
        }
        
        public PartsNeededItemViewController MakePoolableViewController(int index) 
        {
			// Rows are created inside the view's part container, so this needs ShowView's callback
			// to have set _poiView first. The index runs from 0 to PoolCount - 1.
			var viewController = new PartsNeededItemViewController (_poiView.PartContainer, _poiCellBehaviour.RepairItems[index], "PartsNeededItemNoButtonsCell");            
            return viewController;
        }
       
        public void ConfigurePoolableViewController(PartsNeededItemViewController viewController, int index) 
        {
            // A reused row only needs the repair item at its new index.
            viewController.Part = _poiCellBehaviour.RepairItems[index];
        }
        
        public int PoolCount 
        {
            get 
            { 
				// One row per repair item.
				return _poiCellBehaviour.RepairItems.Count;
            }
        }
        
        public void RefreshPartsNeededViewControllers()
        {
            _partsNeededViewControllerPool.Refresh();
        }

        public void OnBuyAllTapped()
        {
            // A successful purchase closes the dialog. On failure, the gem upsell appears only if
            // the blue-currency balance cannot cover BuyAllCost; it receives the cell and upgraded
            // item ids with Dismiss as its callback. A failure while the balance suffices leaves
            // the dialog open with no further action.
            if (_poiCellBehaviour.BuyMissingParts())
            {
                Dismiss();
            }
            else
            {
                // Check if the user needs to buy additional gems.
                if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(BuyAllCost, CurrencyType.Blue)) {
                    AppUpsellManager.Instance.DisplayGemUpsellWithCellReselect((int)BuyAllCost, _poiCellBehaviour.CellId, _poiCellBehaviour.UpgradedItemId, Dismiss);
                }
            }
        }
        
        public void OnRepairTapped()
        {
            // The dialog is dismissed before the upgrade begins.
            Dismiss();
            _poiCellBehaviour.BeginUpgrade();
        }
    }
}

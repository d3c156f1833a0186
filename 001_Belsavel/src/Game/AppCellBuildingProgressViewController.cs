/*
 * Backs the construction progress slider for one building cell, reading names, times and costs
 * from the upgrading delegate passed to Configure. Present loads or reuses the shared slider view
 * asynchronously, configures it from this controller and subscribes to its events. Dismiss cancels
 * a pending load and hides a shown view, and the dismiss callback drops the view reference.
 * Speed-up tries to fertilize the building; if that fails and the player can't afford the cost, it
 * opens a gem upsell.
 */
using UnityEngine;

using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.UI;
using Belsavel.Items;
using Belsavel.Currency;

namespace Belsavel.Game 
{
    public class AppCellBuildingProgressViewController : IContextualCellViewController,
        IConfigurable<MonoBehaviour>,
        IViewEventSubscriber,
        IViewDismissSubscriber
    {
        /// <summary>
        /// Set by Configure; every property below reads through it, so none of them may be used
        /// before Configure.
        /// </summary>
        private IAppUpgradingDelegate _upgradingBehaviour = null;                           

        private ReusableView _reusableSliderView = null;
        /// <summary>
        /// Starts as an empty request so Dismiss can call Cancel even if Present was never called.
        /// </summary>
        private ViewLoadRequest _viewLoadRequest = new ViewLoadRequest();

        public string BuildingItemName
        {
            get { return _upgradingBehaviour.BuildingItemName; }
        }                

        public string BuildingItemPrefabName
        {
            get { return _upgradingBehaviour.BuildingItemPrefabName; }
        }   
        
        public string BuildingItemThumbnailName
        {
            get { return _upgradingBehaviour.BuildingItemImageName; }
        }    

        public int BuildingItemPopulation
        {
            get { return _upgradingBehaviour.Population; }
        }
        
        public long ProgressTime
        {
            get { return _upgradingBehaviour.TimeElapsed; }
        }

        public long TotalTime
        {
            get { return _upgradingBehaviour.Maturity; }
        }

        public long TimeLeft
        {
            get { return _upgradingBehaviour.TimeLeft; }
        }

        public int QuickServeValue
        {
            get { return _upgradingBehaviour.FertilizeCost; }
        }

        public int SpeedUpValue
        {
            // Cost for completing item instantly, in total
            get { return _upgradingBehaviour.FertilizeCost; }
        }

        public bool QuickServeEnabled
        {
            // Building is never quick serveable
            get { return false; }
        }   

        public bool SpeedUpEnabled
        {
            get { return true; }
        }

        public float GetProgress()
        {
            // Progress is elapsed over total, e.g. 30 of 120 seconds gives 0.25; a zero or
            // negative total gives 0 instead of dividing by zero.
            if(TotalTime > 0)
                return (float)ProgressTime/(float)TotalTime;

            return 0;
        }

        public void OnQuickServeTapped()
        {
        }       

        public void OnSpeedUpTapped()
        {
            // A successful fertilize ends here. Otherwise the affordability check decides whether
            // to show the upsell, which is given the cell id and the next-level item id of the
            // cell's item.
            if(_upgradingBehaviour.FertilizeBuilding())
               return;
            
            if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(SpeedUpValue, CurrencyType.DEFAULT_CURRENCY)) 
            {
                Cell cell = Cell.GetCellWithCellId(_upgradingBehaviour.CellId);
                int nextItemId = ItemUpgradeManager.Instance.NextLevelItemId(cell.item.ItemId);
                Singleton<AppUpsellManager>.Instance.DisplayGemUpsellWithCellReselect(SpeedUpValue, _upgradingBehaviour.CellId, nextItemId);
            }
        }

        public void Present()
        {
            ShowView();
        }

        private void ShowView()
        {
            // The callback runs when the view is ready, so the view reference is only set,
            // refreshed and subscribed there, while the sound plays at once.
            _viewLoadRequest = ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("BuildingProgressSlider", delegate(ReusableView reusableView)
            {
                _reusableSliderView = reusableView;
                Refresh();
                
                _reusableSliderView.SubscribeToViewEvents(this);
                _reusableSliderView.Show();
            });

            Singleton<AudioController>.Instance.PlaySFXForAction("tapConstruction");
        }

        private void Refresh()
        {
            if(_reusableSliderView != null)
            {
                var view = _reusableSliderView.GetComponent<AppCellBuildingProgressView>();
                view.Configure(this);
            }
        }

        public void Dismiss()
        {
            _viewLoadRequest.Cancel();
            
            if(_reusableSliderView != null)
            {
                _reusableSliderView.Hide();               
            }
        }

        public void OnViewDismiss(GameObject view)
        {
            _reusableSliderView.UnsubscribeToViewEvents(this);
            _reusableSliderView = null;
        }

        public void Configure(MonoBehaviour data)
        {
            _upgradingBehaviour = (IAppUpgradingDelegate) data;

            // Reconfiguring while the slider is showing refreshes it with the new delegate.
            if(_reusableSliderView != null)
            {
                Refresh();
            }
        }
    }
}

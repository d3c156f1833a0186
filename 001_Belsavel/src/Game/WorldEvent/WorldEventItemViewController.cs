/*
 * Controls one pooled reward row of the world event dialog, tied by _index to one slot of the
 * manager's Rewards and Thresholds. Present loads the "EventProgressRewardCell" prefab under the
 * parent through a callback, moves it to that sibling index, and configures the view with this
 * controller as delegate and data source. Each data-source property reads the manager and item
 * factory again on every access, so a Refresh always shows current state. Dismiss returns the
 * object to the prefab pool and clears the view. Button presses are passed to the owning
 * controller's delegate.
 */
#pragma warning disable 109
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using Belsavel.Core;
using Belsavel.Items;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Currency;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.WorldEvent;

namespace Belsavel.Game.WorldEvent {
    public class WorldEventItemViewController :
    IWorldEventItemViewDelegate,
    IWorldEventItemViewDataSource,
     IConfigurable<System.Int32>, IPoolableViewController
    
     {
        private WorldEventItemView _view;

        private IAppWorldEventManager _worldEventManager;

        private IWorldEventItemViewControllerDelegate _delegate;

        private GameObject _parent;
        private Int32 _index;

        /// <summary>
        /// The index sets both the row's position among its siblings and the reward and threshold
        /// slot it reads.
        /// </summary>
        public WorldEventItemViewController(GameObject parent, IWorldEventItemViewControllerDelegate inDelegate, int index) {
            _parent = parent;
            _delegate = inDelegate;
            _index = index;
            _worldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
        }

        
        public void Present() {
            ShowView();
        }

        private void ShowView() {
            // _view is only assigned inside this callback, so Refresh and Dismiss are no-ops until
            // the prefab has loaded.
            PrefabLoader.InstantiateOnObject(_parent, "EventProgressRewardCell", obj => {
                // Placing the row at its index keeps rows in the same order as the rewards they
                // show.
                obj.transform.SetSiblingIndex(_index);
                _view = obj.GetComponent<WorldEventItemView>();
                _view.Configure(new WorldEventItemViewConfig {
                    Delegate = this,
                    DataSource = this,
                });
            });
        }
        
        public void Dismiss() {
            if (_view != null) {
                _view.Cleanup();
                // The pool limit caps how many copies of this prefab the loader keeps for reuse.
                PrefabLoader.DestroyObject(_view.gameObject, _view.gameObject.name, PoolLimit);
                _view = null;
            }
        }

        public void Refresh() {
            if (_view == null) {
                return;
            }

            _view.Refresh();
        }

        int PoolLimit {
            // One less than the reward count while the event is active, e.g. 5 rewards give 4,
            // matching the owning controller's PoolCount; an inactive event keeps none.
            get { return _worldEventManager.IsActive ? _worldEventManager.Rewards.Length - 1 : 0;}
        }

        private WorldEventItemReward Reward {
            // The index must be below Rewards.Length; nothing here checks it.
            get { return _worldEventManager.Rewards[_index]; }
        }

        private IAppItem RewardItem {
            get { return ItemFactory.LoadById<IAppItem>(Reward.ItemId); }
        }

        /// <summary>
        /// Only repoints the slot; the loaded view keeps its sibling position and shows the new
        /// reward on the next Refresh.
        /// </summary>
        public void Configure(Int32 index) {
            _index = index;
        }
        public String RewardPrefabName {
            get{
                return RewardItem.UIImagePrefabName;
            }

        }
        public Int32 Threshold {
            get{ IList<int> thresholds = _worldEventManager.Thresholds;
                return thresholds[_index];
            }
        }
        public bool ConditionsMet {
            get{
                // A row's conditions are met once the displayed event-item count reaches its
                // threshold, e.g. 40 against a threshold of 50 gives false.
                return DisplayValueManager.GetDisplayValue<int>(AppDisplayValueManager.kEventItemKey) >= Threshold;
            }

        }
        public bool Purchasable {
            get{
                int? currentThresholdIndex = _worldEventManager.CurrentThresholdIndex;
                // Only the row at the manager's current threshold index can be bought; a null
                // index means no row can be bought.
                return currentThresholdIndex.HasValue && currentThresholdIndex.Value == _index;
            }

        }
        public String RewardName {
            get{
                return RewardItem.Item.Name;
            }

        }
        public String RewardImageName {
            get{
                return RewardItem.CellBoardItem.Thumbnail;
        }

        }
        public Int32 RewardQuantity {
            get{
                return Reward.ItemQuantity;
            }

        }
        public String ResourceImageName {
            get{
                int eventItemId = _worldEventManager.EventItemId;
                ICellBoardItem cellBoardItem = ItemFactory.LoadById<ICellBoardItem>(eventItemId);
                return cellBoardItem.Thumbnail;
            }

        }
        public Int32 FavorCost {
            get{
                // Every row reports the same cost: the price of the manager's next threshold,
                // whatever this row's index.
                return _worldEventManager.FavorCostToBuyNextThreshold;
            }

        }
        public void OnInfoButtonPressed() {
            // No tooltip is shown for an invalid reward item.
            if (!RewardItem.IsValid()) { return; }

            // Needs a loaded view, since the tooltip is anchored to the view's background and info
            // button rects.
            _delegate.ToggleTooltip(_view.BackgroundRect, _view.InfoButtonRect, RewardItem.Item.ItemId);
        }

        public void OnBuyButtonPressed() {
            _delegate.HandleBuyThresholdPressed();
        }
    }
}

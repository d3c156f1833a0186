/*
 * Connects one trading-post sale item to a TradingBuyCellView and serves as both that cell's data
 * source and its tap delegate. ReloadData gets the sale item and the outer delegate for the
 * current Index from the data provider, reconfigures the view and re-registers itself for refresh
 * callbacks, so Index must be set before it runs. Badge flags are worked out on demand from quest,
 * order tracker and world event state. A tap on an on-sale cell checks storage space and coins
 * before buying, and a successful purchase launches a flying reward that reloads the cell.
 */
using Belsavel.Core;
using Belsavel.Game.Trade;
using Belsavel.UI;
using Belsavel.CellBoard;
using Belsavel.Quests;
using Belsavel.Game.WorldEvent;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.Currency;
using System;
using System.Collections.Generic;

namespace Belsavel.Game
{
    public class TradingBuyCellViewController : ITradingBuyCellViewDataSource, ITradingBuyCellViewDelegate
    {
        TradingBuyCellView                                              _view;
        ITradingPostSaleItem                                            _tradingPostSaleItem;
        ITradingBuyCellViewControllerDelegate                           _delegate;
        ICollectionElementDataProvider<TradingBuyCellViewControllerConfig>    _dataProvider;
        
        public int Index { get; set; }
        
        /// <summary>
        /// Only stores references; nothing is read until Present or ReloadData runs.
        /// </summary>
        public TradingBuyCellViewController(TradingBuyCellView inView, ICollectionElementDataProvider<TradingBuyCellViewControllerConfig> inDataProvider, int index)
        {
            _view = inView;
            _dataProvider = inDataProvider;
            Index = index;
        }
        
        public static void Present(TradingBuyCellViewController controller)
        {
            controller.ShowView();
        }
        
        void ShowView()
        {
            ReloadData();
        }
        
        /// <summary>
        /// _delegate is still null if ReloadData never ran, hence the check before unregistering.
        /// </summary>
        public void Cleanup()
        {
            if(_delegate != null)
            {
                _delegate.UnregisterRefreshCallback(ReloadData);
            }
        }
        
        /// <summary>
        /// Reads its config fresh on every call, so once the owning collection changes Index the
        /// cell shows the sale item at the new position.
        /// </summary>
        public void ReloadData()
        {
            var config = _dataProvider.GetElementData(Index);
            
            _delegate = config.Delegate;
            _tradingPostSaleItem = config.TradingPostSaleItem;
            
            _view.Configure(new TradingBuyCellViewConfig()
            {
                SlotMode = GetSlotMode(),
                Delegate = this,
                DataSource = this
            });
            
            // Removing before adding keeps ReloadData registered once, even when the same
            // controller reloads repeatedly.
            _delegate.UnregisterRefreshCallback(ReloadData);
            _delegate.RegisterRefreshCallback(ReloadData);
        }
        
        /// <summary>
        /// Sold state is read from the sale item on each call, so it reflects a purchase at the
        /// next reload.
        /// </summary>
        TradingBuyCellView.SlotMode GetSlotMode()
        {
            if(_tradingPostSaleItem.SaleItem.IsSold) { return TradingBuyCellView.SlotMode.Sold; }
            else                                     { return TradingBuyCellView.SlotMode.OnSale; }
        }
        
        /// <summary>
        /// These data source members read straight from the sale item and seller info that
        /// ReloadData last stored.
        /// </summary>
        public string ItemImageName  { get { return _tradingPostSaleItem.SaleItem.Thumbnail; } }
        public int Price             { get { return _tradingPostSaleItem.SaleItem.Price; } }
        public int Quantity          { get { return _tradingPostSaleItem.SaleItem.ItemQuantity; } }
        public string PlayerImageName  { get { return _tradingPostSaleItem.SellerAvatar; } }
        public string PlayerName     { get { return _tradingPostSaleItem.SellerName; } }
        
        /// <summary>
        /// At most two badges are returned. World event and timed order are always checked, while
        /// order and quest are added only while fewer than two badges are present. An item needed
        /// for a world event and a quest yields WorldEvent and Quest; one needed for all four
        /// yields WorldEvent and TimedOrder.
        /// </summary>
        public HashSet<TradingBuyCellView.BadgeType> GetBadgeTypes()
        {
            var types = new HashSet<TradingBuyCellView.BadgeType>();
            
            if(IsNeededForWorldEvent())         { types.Add(TradingBuyCellView.BadgeType.WorldEvent); }
            if(IsNeededForTimedOrder())         { types.Add(TradingBuyCellView.BadgeType.TimedOrder); }
            if(types.Count < 2 && IsNeededForOrder())         { types.Add(TradingBuyCellView.BadgeType.Order); }
            if(types.Count < 2 && IsNeededForQuest())         { types.Add(TradingBuyCellView.BadgeType.Quest); }
            
            return types;
        }
        
        public string WorldEventBadgeImageName
        {
            get { return AppWorldEventManagerFactory.GetAppWorldEventManager().BadgeImageName; }
        }

        private bool IsNeededForQuest()
        {
            // Only item-gain quest tasks count, and the item gets the badge when active quests
            // still need at least one of it.
            QuestTaskType[] questTypeArray = { QuestTaskType.QuestTaskItemGain };
            var remainingNeeded = AppQuestUtils.RemainingItemsNeededAcrossActiveQuests(questTypeArray,
                                                                                       _tradingPostSaleItem.SaleItem.ItemId);
            return (remainingNeeded > 0);
        }

        /// <summary>
        /// The order and timed order checks use the same tracker and differ only in the key string.
        /// </summary>
        private bool IsNeededForOrder()
        {
            return RequiredItemsTrackerManager.HasRemainingRequirementForKey(_tradingPostSaleItem.SaleItem.ItemId, "Businesses");
        }

        private bool IsNeededForTimedOrder()
        {
            return RequiredItemsTrackerManager.HasRemainingRequirementForKey(_tradingPostSaleItem.SaleItem.ItemId, "TimedOrderSystem");
        }

        private bool IsNeededForWorldEvent()
        {
            // The world event check uses the crafting feature key from the app constants together
            // with the sale item's id.
            return AppWorldEventManagerFactory.GetAppWorldEventManager().
                        IsRequiredForWorldEventLoot(GameContextModel<AppConstantsMessage, AppConstants>.Instance.CraftingFeatureKey,
                                                    _tradingPostSaleItem.SaleItem.ItemId,
                                                    true);
        }
        
        /// <summary>
        /// Only on-sale cells act; a Sold slot falls through the switch with no effect. Storage is
        /// checked before coins, so buying 10 units with room for 6 opens the storage-full view and
        /// stops there, whatever the coin balance.
        /// </summary>
        public void HandleCellSelected()
        {
            switch(GetSlotMode())
            {
            case TradingBuyCellView.SlotMode.OnSale:
                if(BoardStorageManager.Instance.GetAvailableSpaceForItem(_tradingPostSaleItem.SaleItem.ItemId) < _tradingPostSaleItem.SaleItem.ItemQuantity)
                {
                    StorageFullViewController.Present(new StorageFullViewController(null, _tradingPostSaleItem.SaleItem.ItemId), ViewPresentation.Immediate);
                }
                else if(!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(_tradingPostSaleItem.SaleItem.Price, CurrencyType.Coins))
                {
                    // When coins are short, the upsell receives PurchaseSale as its callback and
                    // no purchase is made here.
                    AppUpsellManager.Instance.DisplayCoinUpsell(_tradingPostSaleItem.SaleItem.Price, PurchaseSale);
                }
                else
                {
                    PurchaseSale();
                }
                break;
            }
        }
        
        void PurchaseSale()
        {
            // Nothing follows unless the trading manager reports that the purchase succeeded.
            if((TradingManager.BuySaleItem(Index, Index)))
            {
                var itemId = _tradingPostSaleItem.SaleItem.ItemId;
                var itemQuantity = _tradingPostSaleItem.SaleItem.ItemQuantity;
                
                var rewardDescriptor = new RewardDescriptor()
                {
                    ItemQuantity = itemQuantity,
                    ItemId = itemId,
                };

                // The descriptor produces a reward collection, and only its first reward is used
                // for the flight.
                var reward = RewardFactoryManager.GetFactory().
                                                  MakeRewardsWithDescriptor(rewardDescriptor).
                                                  GetFirst();
                
                // The reward is taken off its displayed value before the flight and added back on
                // completion, which holds the HUD amount until the flying object lands.
                reward.RemoveFromDisplayValue();
                
                var config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(reward, _view.ItemImage.rectTransform);
                config.prefabName = "HUDFlyingObject";
                // Reloading once the flying view loads redraws this cell from the sale item's
                // current state.
                config.viewLoadedCallback = view => {
                    ReloadData();
                };
                config.completionCallback = () => {
                    reward.AddToDisplayValue();
                };

                FlyingObjectViewController.Present(new FlyingObjectViewController(config));
            }
        }
    }
}

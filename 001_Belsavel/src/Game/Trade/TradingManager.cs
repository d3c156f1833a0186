/*
 * Implements the local side of social trading: listing items in the user's side shop, buying
 * trading post listings, collecting coin from sold listings, discarding and advertising listings,
 * buying more shop slots, and polling the server for side shop and trading post data. Each public
 * action first runs a private Can... check against item configuration, shop state, board storage
 * and currency. Only if that check passes does the action change local state (currency, storage,
 * sale item flags) and queue a matching change event with ChangeEventController. The refresh
 * methods gate server requests on back-off, freshness and expiry times, and record the poll time
 * before sending. All requests go through a nested observer whose shared counter keeps one
 * processing dialog up until every pending request has answered.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.API;
using Belsavel.Events;
using Belsavel.Game.Trade.ChangeEvents;
using Belsavel.Game.Items;
using Belsavel.Game;
using Belsavel.Items;
using Belsavel.Currency;
using Belsavel.UI;
using Belsavel.CellBoard;

namespace Belsavel.Game.Trade
{
    /// <summary>
    /// Provides endpoints to facilitate Social Trading
    /// </summary>
    public class TradingManager
    {
        #region Sale item methods

        /// <summary>
        /// Validation for AddSaleItem; the checks run in order and the first failure returns false.
        /// The item must be in a sellable category and not blacklisted, the price must sit inside
        /// the per-quantity bounds, the slot must exist and be free, and storage must hold enough
        /// of the item.
        /// </summary>
        private static bool CanAddSaleItem( int itemId, int itemQuantity, int price, int slotIndex, long startTime )
        {
            // verify item is something that can be listed with the TP
            IAppItem appItem = ItemFactory.LoadById<IAppItem>( itemId );
            if ( itemQuantity <= 0 )
            {
                return false;
            }
            string category = appItem.AppCategoryId.Key;
            if ( !AppConstants.Instance.TradingPostSellableItemCategoryKeys.Contains( category ) )
            {
                return false;
            }

            // verify in bad list
            if ( AppConstants.Instance.SocialTradingBlacklistedItemIds != null )
            {
                if ( AppConstants.Instance.SocialTradingBlacklistedItemIds.Contains( itemId ) )
                {
                    return false;
                }
            }

            // verify price
            int maxPriceForItemId = itemQuantity * GetMaxPriceForItemId( itemId );
            int minPriceForItemId = itemQuantity * GetMinPriceForItemId( itemId );
            if ( price <= 0 || price < minPriceForItemId || price > maxPriceForItemId )
            {
                return false;
            }

            // check side shop validity
            UserSideShop sideShop = UserSideShop.Instance;
            if ( null == sideShop )
            {
                return false;
            }

            // verify index is valid
            if ( slotIndex < 0 || slotIndex >= sideShop.SlotQuantity )
            {
                return false;
            }

            // don't allow replacing an occupied spot
            ISaleItem currentItem = sideShop.SaleItemList.SaleItemForSlotIndex( slotIndex );
            // A discarded listing counts as an empty slot, so a slot can be listed again once its
            // previous sale item has been discarded.
            if ( currentItem != null && !currentItem.IsDiscarded )
            {
                return false;
            }

            // make sure they have enough of the item
            int numberInStorage = BoardStorageManager.Instance.GetNumberInStorage( itemId );
            if ( numberInStorage < itemQuantity )
            {
                return false;
            }

            return true;
        }

        public static bool AddSaleItem( int itemId, int itemQuantity, int price, int slotIndex, long startTime )
        {
            // Nothing is changed unless every check passes, so a false return leaves the shop,
            // storage and change queue as they were.
            if ( !CanAddSaleItem( itemId, itemQuantity, price, slotIndex, startTime ) )
            {
                return false;
            }

            // The shop entry is created before the items are unstored, and the change event is
            // stamped with the caller's startTime rather than the current time.
            UserSideShop.Instance.AddSaleItem( itemId, itemQuantity, price, slotIndex, startTime );

            // Unstore the item being traded
            BoardStorageManager.Instance.UnstoreItem( itemId, itemQuantity );

            AddSaleItemChangeEventMessage sale = new AddSaleItemChangeEventMessage( itemId, itemQuantity, slotIndex, price );
            sale.ChangeEventMessage.time = startTime;
            ChangeEventController.Instance.AddChangeEvent( sale );

            EventManager.Broadcast( new SocialTradingSellItemEvent( itemId, itemQuantity ) );

            //send to game glomed event
            ISaleItem addedSaleItem = UserSideShop.Instance.SaleItemList.SaleItemForSlotIndex( slotIndex );
            // Reads the listing back out of the slot that UserSideShop.AddSaleItem just filled, so
            // the log reflects the stored sale item.
            CoreLoopTrackUtils.LogCore( "GameActions", "Sell", "Marketplace", addedSaleItem.ItemId.ToString(), addedSaleItem.QuantityToPrice(), addedSaleItem.SlotIndex.ToString() );

            return true;
        }

        public static int GetMinPriceForItemId( int itemId )
        {
            ICellBoardItem cellBoardItem = ItemFactory.LoadById<ICellBoardItem>( itemId );
            // The cast truncates toward zero; a SellingPrice of 7 with a multiplier of 0.5 gives
            // 3. GetMaxPriceForItemId computes its bound the same way.
            int price = (int)( cellBoardItem.SellingPrice * AppConstants.Instance.MinListingPriceMultiplier );
            return price;
        }

        public static int GetMaxPriceForItemId( int itemId )
        {
            ICellBoardItem cellBoardItem = ItemFactory.LoadById<ICellBoardItem>( itemId );
            int price = (int)( cellBoardItem.SellingPrice * AppConstants.Instance.MaxListingPriceMultiplier );
            return price;
        }

        /// <summary>
        /// A listing can pay out only once it is sold and not yet discarded. Because
        /// CollectCoinFromSale discards the listing after paying, a second collect on the same slot
        /// fails here.
        /// </summary>
        private static bool CanCollectCoinFromSale( ISaleItem saleItem )
        {
            if ( null == saleItem )
            {
                return false;
            }
            if ( !saleItem.IsSold )
            {
                return false;
            }
            if ( saleItem.IsDiscarded )
            {
                return false;
            }
            if ( saleItem.ItemId <= 0 )
            {
                return false;
            }

            return true;
        }

        public static bool CollectCoinFromSale( int slotIndex )
        {
            ISaleItem saleItem = UserSideShop.Instance.SaleItemList.SaleItemForSlotIndex( slotIndex );

            if ( !CanCollectCoinFromSale( saleItem ) )
            {
                return false;
            }

            // Add currency
            LegacyCurrencyManagerFactory.GetCurrencyManager().AddCurrency( saleItem.Price, CurrencyType.Coin );

            // Discard sale item
            saleItem.SetDiscarded();
            UserSideShop.Instance.UserSideShopUpdated();

            // Add change event
            CollectProfitForSaleItemChangeEventMessage profit = new CollectProfitForSaleItemChangeEventMessage( slotIndex );
            ChangeEventController.Instance.AddChangeEvent( profit );

            int howMany = saleItem.ItemQuantity;
            int priceEach = saleItem.Price;
            CoinFlowTrackUtils.LogCoinflow( true, "SocialSell", new List<int>{ saleItem.ItemId }, null, string.Empty, howMany, priceEach );

            return true;
        }

        /// <summary>
        /// A buy needs a listing that is neither sold nor discarded, enough coin for the full
        /// Price, and free storage space for the whole quantity.
        /// </summary>
        private static bool CanBuySaleItem( ISaleItem saleItem )
        {
            if ( null == saleItem )
            {
                return false;
            }

            if ( saleItem.IsSold || saleItem.IsDiscarded )
            {
                return false;
            }

            // Check if user can afford this item
            bool userCanAfford = LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford( saleItem.Price, CurrencyType.Coin );
            if ( !userCanAfford )
            {
                return false;
            }

            // Check if user has available space for object
            int availableSpace = BoardStorageManager.Instance.GetAvailableSpaceForItem( saleItem.ItemId );
            // Space is checked for the full ItemQuantity, because BuySaleItem stores the entire
            // stack at once.
            if ( availableSpace < saleItem.ItemQuantity )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The listing is looked up only through the trading post slot. With the default
        /// tradingPostSlotIndex of -1, buyableSaleItem stays null, CanBuySaleItem rejects it, and
        /// the call returns false without changing anything.
        /// </summary>
        public static bool BuySaleItem( int slotIndex, int tradingPostSlotIndex = -1 )
        {
            ISaleItem buyableSaleItem = null;

            // handle the trading post buy specifically
            if ( tradingPostSlotIndex >= 0 )
            {
                buyableSaleItem = TradingPost.Instance.TradingPostSaleItemList.TradingPostSaleItemForSlotIndex( tradingPostSlotIndex ).SaleItem;
            }

            if ( !CanBuySaleItem( buyableSaleItem ) )
            {
                return false;
            }

            // spend the money
            LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency( buyableSaleItem.Price, CurrencyType.Coin );

            // store the item
            BoardStorageManager.Instance.StoreBoardItem( buyableSaleItem.ItemId, buyableSaleItem.ItemQuantity, true, true );

            // set the sale item to sold
            buyableSaleItem.SetSold();

            // Add change event
            BuySaleItemChangeEventMessage buy = new BuySaleItemChangeEventMessage( buyableSaleItem.ProfileId, buyableSaleItem.ItemId, buyableSaleItem.ItemQuantity, buyableSaleItem.Price, buyableSaleItem.StartTime, buyableSaleItem.ScheduledSoldTime, buyableSaleItem.SlotIndex, buyableSaleItem.Flag, buyableSaleItem.Digest, tradingPostSlotIndex );
            ChangeEventController.Instance.AddChangeEvent( buy );
            
            EventManager.Broadcast( new SocialTradingBuyItemEvent( buyableSaleItem.ItemId, buyableSaleItem.ItemQuantity ) );
            EventManager.Broadcast( new GainItemEvent(buyableSaleItem.ItemId, buyableSaleItem.ItemQuantity) );

            int howMany = buyableSaleItem.ItemQuantity;
            int priceEach = buyableSaleItem.Price;
            CoinFlowTrackUtils.LogCoinflow( false, "SocialBuy", new List<int>{ buyableSaleItem.ItemId }, null, string.Empty, howMany, priceEach );

            return true;
        }

        /// <summary>
        /// Only live listings can be discarded; a listing that is already sold or discarded returns
        /// false.
        /// </summary>
        private static bool CanDiscardSaleItem( SaleItem saleItem )
        {
            if ( null == saleItem )
            {
                return false;
            }

            if ( saleItem.IsSold || saleItem.IsDiscarded )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method only flags the listing and queues the change event. It does not return the
        /// items to storage or notify the side shop.
        /// </summary>
        public static bool DiscardSaleItem( SaleItem saleItem )
        {
            if ( !CanDiscardSaleItem( saleItem ) )
            {
                return false;
            }

            saleItem.SetDiscarded();

            DiscardSaleItemChangeEventMessage discard = new DiscardSaleItemChangeEventMessage( saleItem.SlotIndex );
            ChangeEventController.Instance.AddChangeEvent( discard );

            return true;
        }

        /// <summary>
        /// Passing 0, the default, means the current time. The result is positive while the free
        /// advertising window is still cooling down, and zero or negative once a free ad is
        /// available. For example, with a last advertise time of 1000 and a duration of 600, now
        /// 1500 gives 100 (a paid ad), while now 1700 gives -100 (a free ad).
        /// </summary>
        public static long TimeRemainingUntilNextFreeAdvertise( long now = 0 )
        {
            if ( now == 0 )
            {
                now = TimeUtils.Now;
            }
            long nextFreeAdvertiseTime = AppUserStats.Instance.LastSideShopAdvertiseTime + AppConstants.Instance.SideShopFreeAdvertisingDuration;
            return nextFreeAdvertiseTime - now;
        }

        private static bool CanAdvertiseSaleItem( ISaleItem saleItem, long now )
        {
            if ( null == saleItem )
            {
                return false;
            }

            // A listing can be advertised only once, and only while it is still for sale.
            if ( saleItem.IsSold || saleItem.IsDiscarded || saleItem.IsAdvertised )
            {
                return false;
            }
            // check time remaining
            if ( TimeRemainingUntilNextFreeAdvertise( now ) > 0 )
            {
                // When outside of the free duration - the user must have sufficient currency to pay for the ad
                bool canAdvertise = LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford( AppConstants.Instance.SideShopAdvertisingFavorCost, CurrencyType.Favor );
                if ( !canAdvertise )
                {
                    return false;
                }
            }

            return true;
        }

        public static bool AdvertiseSaleItem( ISaleItem saleItem )
        {
            // A single timestamp is captured so that the check, the free-or-paid decision and the
            // change event time all agree.
            long now = TimeUtils.Now;
            if ( !CanAdvertiseSaleItem( saleItem, now ) )
            {
                return false;
            }

            int cost = 0;
            // This repeats the test made in CanAdvertiseSaleItem with the same now, so the branch
            // taken matches the branch that was validated.
            if ( TimeRemainingUntilNextFreeAdvertise( now ) > 0 )
            {
                cost = AppConstants.Instance.SideShopAdvertisingFavorCost;
                // charge a ducat to advertise
                LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency( cost, CurrencyType.Favor );
            }
            else
            {
                // Only a free ad restarts the free window; paid ads leave
                // LastSideShopAdvertiseTime unchanged.
                AppUserStats.Instance.LastSideShopAdvertiseTime = now;
            }

            saleItem.SetAdvertised();

            // The cost is 0 for a free ad and the Favor cost for a paid one, so the change event
            // records what was actually charged.
            AdvertiseSaleItemChangeEventMessage adSpend = new AdvertiseSaleItemChangeEventMessage( saleItem.SlotIndex, cost );
            adSpend.ChangeEventMessage.time = now;
            ChangeEventController.Instance.AddChangeEvent( adSpend );

            //send to game glomed event
            CoreLoopTrackUtils.LogCore( "GameActions", "Promote", "Marketplace", saleItem.ItemId.ToString(), saleItem.QuantityToPrice(), saleItem.SlotIndex.ToString() );

            return true;
        }

        /// <summary>
        /// Determines the cost of purchasing the next side shop slot
        /// </summary>
        /// <returns>Returns an int indicating the current price to purchase the next sale slot. Returns zero if there are no more slots for purchase.</returns>
        public static int CostForNextSlot()
        {
            // The schedule is indexed by the slot count after the purchase; a shop with 4 slots is
            // priced at step 5.
            int slotToUpgradeTo = UserSideShop.Instance.SlotQuantity + 1;
            return AppConstants.Instance.UserSideShopSlotCostSchedule.GetValueAtStep( slotToUpgradeTo );
        }

        /// <summary>
        /// Determine if we've reached the end of our slot count
        /// </summary>
        public static bool AtMaxSlotCount()
        {
            int slotToUpgradeTo = UserSideShop.Instance.SlotQuantity + 1;
            int cost = AppConstants.Instance.UserSideShopSlotCostSchedule.GetValueAtStep( slotToUpgradeTo );
            // A schedule value of zero or less marks the end of purchasable slots, so
            // CanUnlockNextSideShopSlot refuses to unlock past it.
            return cost <= 0;
        }

        private static bool CanUnlockNextSideShopSlot()
        {
            if ( AtMaxSlotCount() )
            {
                return false;
            }

            int cost = CostForNextSlot();
            bool canAfford = LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford( cost, CurrencyType.Favor );
            if ( !canAfford )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Increment slot count by one, deduct cost from currency
        /// </summary>
        public static bool UnlockNextSideShopSlot()
        {
            if ( !CanUnlockNextSideShopSlot() )
            {
                return false;
            }

            // Update game context
            UserSideShop.Instance.SlotQuantity += 1;

            // Remove currency
            int cost = AppConstants.Instance.UserSideShopSlotCostSchedule.GetValueAtStep( UserSideShop.Instance.SlotQuantity );
            LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency( cost, CurrencyType.Favor );

            // The change event carries the charged cost and the new slot total.
            UnlockSideShopSlotChangeEventMessage unlock = new UnlockSideShopSlotChangeEventMessage( cost, UserSideShop.Instance.SlotQuantity );
            ChangeEventController.Instance.AddChangeEvent( unlock );

            return true;
        }
        #endregion // Sale item methods

        #region SideShop methods

        public static bool RefreshCurrentUserSideShopIfNecessary()
        {
            // The literal profile id "me" stands for the current user.
            return RefreshUserSideShopIfNecessary( "me" );
        }

        private static bool RefreshUserSideShop( string profileId )
        {
            // The request carries the side shop's current Digest together with the requested
            // profile id.
            GetSideShopMessage getShop = new GetSideShopMessage( UserSideShop.Instance.Digest, profileId );
            TradingManagerApiRequestObserver.MakeApiRequest( getShop );

            return true;
        }

        public static bool RefreshUserSideShopIfNecessary( string profileId )
        {
            if ( !ShouldRefreshUserSideShop( profileId ) )
            {
                return false;
            }

            // The poll time is recorded before the request is sent, so the back-off in
            // ShouldRefreshUserSideShop counts from the request, not from its response.
            UserSideShop.Instance.LastSideShopPollTime = TimeUtils.Now;

            return RefreshUserSideShop( profileId );
        }

        public static bool ShouldRefreshUserSideShop( string profileId )
        {
            long now = TimeUtils.Now;

            // Refresh if there are active sales that aren't sold yet and have either naturally expired or we've passed the promised sold time
            if ( !UserSideShop.Instance.HasUnsoldSaleItems() || !UserSideShop.Instance.IsSideShopOutdated( now ) )
            {
                return false;
            }

            // See if we've exceeded back off time
            if ( now - UserSideShop.Instance.LastSideShopPollTime <= AppConstants.Instance.SideShopPollBackOff )
            {
                return false;
            }

            return true;
        }

        #endregion // SideShop methods

        #region Trading Post methods

        private static bool CanForceRefreshTradingPost( bool forceRefresh )
        {
            // a forced refresh must be affordable
            if ( forceRefresh )
            {
                // A free refresh always passes; only a forced refresh needs enough Favor.
                bool canAfford = LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford( AppConstants.Instance.TradingPostForceRefreshFavorCost, CurrencyType.Favor );
                if ( !canAfford )
                {
                    return false;
                }
            }

            return true;
        }

        private static bool RefreshTradingPost( bool forceRefresh )
        {
            if ( !CanForceRefreshTradingPost( forceRefresh ) )
            {
                return false;
            }

            // charge a ducat to force refresh
            if ( forceRefresh )
            {
                // The Favor is spent before the request is sent.
                LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency( AppConstants.Instance.TradingPostForceRefreshFavorCost, CurrencyType.Favor );
            }

            GetTradingPostMessage msg = new GetTradingPostMessage( TradingPost.Instance.Digest, forceRefresh );
            TradingManagerApiRequestObserver.MakeApiRequest( msg );

            return true;
        }

        // Force a paid refresh of the trading post
        public static bool FertilizeTradingPostRefresh( System.Action callback )
        {
            return RefreshTradingPost( true );
        }

        // Request a free refresh of the trading post
        public static bool RequestTradingPostRefresh( System.Action callback )
        {
            return RefreshTradingPost( false );
        }

        // Refresh trading post if necessary, based on freshness and expiration time
        public static bool RefreshTradingPostIfNecessary()
        {
            // Check to see if back off time has passed since last poll
            long now = TimeUtils.Now;
            // The back-off and freshness checks apply only while the trading post is unexpired. An
            // expired post skips both checks and is refreshed at once.
            if ( IsTradingPostValid( now ) )
            {
                long backOffTime = AppConstants.Instance.TradingPostBackOffTime;
                long timeSinceLastPoll = now - TradingPost.Instance.LastTradingPostPollTime;
                // Back-off comes first; a post polled within TradingPostBackOffTime is left alone
                // even if it is stale.
                if ( timeSinceLastPoll <= backOffTime )
                {
                    return false;
                }

                long freshnessDuration = AppConstants.Instance.TradingPostFreshnessDuration;
                // The post is still fresh through UpdatedTime plus the freshness duration,
                // inclusive.
                if ( now <= TradingPost.Instance.UpdatedTime + freshnessDuration )
                {
                    return false;
                }
            }

            // The poll time is recorded before the free refresh request goes out.
            TradingPost.Instance.LastTradingPostPollTime = now;

            RefreshTradingPost( false );

            return true;
        }

        public static bool IsTradingPostValid( long now = 0 )
        {
            if ( now == 0 )
            {
                now = TimeUtils.Now;
            }
            // Passing 0 means the current time. The post is valid strictly before CreationTime
            // plus the expiration time; with creation at 0 and expiration 3600, now 3599 is valid
            // and 3600 is not.
            return now < TradingPost.Instance.CreationTime + AppConstants.Instance.TradingPostExpirationTime;
        }

        public static long GetTradingPostTimeRemaining( long now = 0 )
        {
            if ( now == 0 )
            {
                now = TimeUtils.Now;
            }
            // The result becomes negative once the post has expired; it is not clamped at zero.
            return TradingPost.Instance.CreationTime + AppConstants.Instance.TradingPostExpirationTime - now;
        }

        #endregion // Trading Post methods

        #region API requests

        /// <summary>
        /// Each request gets a new observer instance, but all instances share one static counter
        /// that tracks requests still awaiting a success or error callback.
        /// </summary>
        private class TradingManagerApiRequestObserver : IAPIRequestObserver
        {
            /// <summary>
            /// Starts at 0; a value of 0 means the processing dialog is not shown.
            /// </summary>
            private static int _showingBlockingDialogCount = 0;

            static public void MakeApiRequest( IAPIRequest request )
            {
                // The count is raised before PerformRequest, so it already includes this request
                // when either callback decrements it.
                IncrementShowingBlockingDialog();
                StormAPI.Instance.PerformRequest<IAPIRequest>( request, new TradingManagerApiRequestObserver() );
            }

            static private void IncrementShowingBlockingDialog()
            {
                // Only the first pending request presents the dialog. A second request raises the
                // count to 2 without presenting another.
                if ( _showingBlockingDialogCount == 0 )
                {
                    ProcessingViewController.Present( new ProcessingViewController( "ProcessingViewDialog" ), ViewPresentation.Immediate );
                }
                ++_showingBlockingDialogCount;
            }

            static private void DecrementShowingBlockingDialog()
            {
                // The dialog is dismissed only when the last pending request answers. With two
                // pending requests, the first answer takes the count from 2 to 1 and leaves the
                // dialog up, and the second dismisses it and brings the count to 0.
                if ( _showingBlockingDialogCount == 1 )
                {
                    ProcessingViewController.Dismiss();
                }
                --_showingBlockingDialogCount;
            }

            public void OnAPIRequestSuccess( IAPIRequest request, ResponseMessage response )
            {
                // Success and error both release the request, so a failed call does not leave the
                // dialog on screen.
                DecrementShowingBlockingDialog();
            }

            public void OnAPIRequestError( IAPIRequest request, ResponseMessage response )
            {
                DecrementShowingBlockingDialog();
            }

        }

        #endregion // API requests
    }
}

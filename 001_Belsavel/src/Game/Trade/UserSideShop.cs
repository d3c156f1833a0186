using System;
using Belsavel.Core;

namespace Belsavel.Game.Trade
{
    /// <summary>
    /// Local model of the user's own side shop, filled from the "UserSideShop" game context key.
    /// The sale item list wraps the message's own list, so sales added here are what the offline
    /// cache saves.
    /// </summary>
    public class UserSideShop : GameContextModel<SideShopMessage, UserSideShop>
    {
        private SaleItemList _saleItemList = new SaleItemList();

        public static event Action OnUserSideShopUpdated = () => {};

        /// <summary>
        /// The local time of the last server update, used against SideShopFreshnessDuration.
        /// </summary>
        public long UpdatedTime { get; private set; }
        public long LastSideShopPollTime { get; set; }

        public SaleItemList SaleItemList { get { return _saleItemList; } }

        public string Digest
        {
            get
            {
                if ( Data != null )
                {
                    return Data.digest;
                }
                return string.Empty;
            }
        }

        public int SlotQuantity
        {
            get { return Data.slotQuantity; }
            set { Data.slotQuantity = value; }
        }

        public void AddSaleItem( int itemId, int itemQuantity, int price, int slotIndex, long startTime )
        {
            _saleItemList.AddSaleItem( Data.profileId, itemId, itemQuantity, price, slotIndex, startTime );
        }

        public void UserSideShopUpdated()
        {
            OnUserSideShopUpdated();
        }

        /// <summary>
        /// Listed and still waiting for a buyer: neither sold nor withdrawn.
        /// </summary>
        public bool HasUnsoldSaleItems()
        {
            foreach ( SaleItem saleItem in _saleItemList.SaleItems )
            {
                if ( !saleItem.IsSold && !saleItem.IsDiscarded )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sold and not yet collected; collecting discards the sale.
        /// </summary>
        public bool HasSaleItemsReadyToCollect()
        {
            foreach ( SaleItem saleItem in _saleItemList.SaleItems )
            {
                if ( saleItem.IsSold && !saleItem.IsDiscarded )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Outdated once the last update is older than the freshness duration, or once an unsold
        /// sale has passed the time the server promised to sell it.
        /// </summary>
        public bool IsSideShopOutdated( long now )
        {
            if ( now > UpdatedTime + AppConstants.Instance.SideShopFreshnessDuration )
            {
                return true;
            }
            foreach ( SaleItem saleItem in _saleItemList.SaleItems )
            {
                if ( !saleItem.IsSold && !saleItem.IsDiscarded && now >= saleItem.ScheduledSoldTime )
                {
                    return true;
                }
            }
            return false;
        }

        protected override void HandleDataUpdated( SideShopMessage data )
        {
            UpdatedTime = TimeUtils.Now;
            _saleItemList.RefreshList( data != null ? data.saleItems : null );
            OnUserSideShopUpdated();
        }
    }
}

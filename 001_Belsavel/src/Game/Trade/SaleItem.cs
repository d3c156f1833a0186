/*
 * Wraps one sale item message and exposes its fields read-only, except the flag, which the Set
 * methods write back into the message. Buyer name and avatar come from the friend list when the
 * buyer has an fbuid and a matching friend is found; otherwise the name falls back to the stored
 * one and the avatar to null. The thumbnail is loaded from the item definition on every read.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Items;
using Belsavel.Game.Items;

namespace Belsavel.Game.Trade
{
    public class SaleItem : ISaleItem
    {
        SaleItemMessage _data;

        public SaleItem(SaleItemMessage message)
        {
            Data = message;
        }

        #region Member Variables
        /// <summary>
        /// Data.flag is assigned through this getter, which the language only allows for a
        /// reference type, so SaleItemList, holding the same message object, sees every flag
        /// change.
        /// </summary>
        protected SaleItemMessage Data
        {
            get
            {
                return _data;
            }
            private set
            {
                _data = value;
            }
        }

        public string ProfileId { get { return Data.profileId; } }
        public string BuyerId { get { return Data.buyerId; } }
        public string BuyerName
        {
            get
            {
                if (string.IsNullOrEmpty(BuyerFbuid))
                {
                    return Data.buyerName;
                }
                FacebookFriendPlayingGameMessage playingGameMessage = FacebookFriendsPlayingGame.Instance.FriendForFbuid(BuyerFbuid);
                if (null == playingGameMessage)
                {
                    return Data.buyerName;
                }
                return playingGameMessage.Fullname;
            }
        }
        public string BuyerFbuid { get { return Data.buyerFbuid; } }
        public string BuyerAvatar
        {
            get
            {
                if (string.IsNullOrEmpty(BuyerFbuid))
                {
                    return null;
                }
                FacebookFriendPlayingGameMessage playingGameMessage = FacebookFriendsPlayingGame.Instance.FriendForFbuid(BuyerFbuid);
                if (null == playingGameMessage)
                {
                    return null;
                }
                return playingGameMessage.GetPictureLink();
            }
        }
        public int ItemId { get { return Data.itemId; } }
        public int ItemQuantity { get { return Data.itemQuantity; } }
        public int Price { get { return Data.price; } }
        public long StartTime { get { return Data.startTime; } }
        public long ScheduledSoldTime { get { return Data.scheduledSoldTime; } }
        public int SlotIndex { get { return Data.slotIndex; } }
        public int Flag { get { return Data.flag; } }
        public string Digest { get { return Data.digest; } }
        public string Thumbnail
        {
            get
            {
                IAppItem item = ItemFactory.LoadById<IAppItem>(Data.itemId);
                return item.CellBoardItem.Thumbnail;
            }
        }
        #endregion Member Variables


        #region ISaleItem
        public bool IsAdvertised { get { return BitManipulationUtils.GetBitValueForFlag(Flag, 4); } }

        public bool IsDiscarded { get { return BitManipulationUtils.GetBitValueForFlag(Flag, 2); } }

        public bool IsSold { get { return BitManipulationUtils.GetBitValueForFlag(Flag, 1); } }
        #endregion ISaleItem ends

        /// <summary>
        /// Starts from the current Flag, so states already set are passed through; each setter only
        /// passes true, so none of them clears a state.
        /// </summary>
        public void SetAdvertised()
        {
            Data.flag = BitManipulationUtils.SetBitValueForFlag(Flag, 4, true);
        }

        public void SetDiscarded()
        {
            Data.flag = BitManipulationUtils.SetBitValueForFlag(Flag, 2, true);
        }

        public void SetSold()
        {
            Data.flag = BitManipulationUtils.SetBitValueForFlag(Flag, 1, true);
        }
    }
}

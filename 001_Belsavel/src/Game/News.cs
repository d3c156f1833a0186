using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.GameContext;

namespace Belsavel.Game
{
    /// <summary>
    /// The gifts and requests friends have sent the player (the "News" entry of the game context).
    /// News is due to be polled again once the shared polling interval has passed since it last
    /// arrived.
    /// </summary>
    public class News : GameContextModel<NewsMessage, News>
    {
        private long _lastUpdateTime;

        public bool ShouldRefreshNews
        {
            get
            {
                return !HasData() || TimeUtils.Now - _lastUpdateTime >= SharedConstants.Instance.NewsPollingInterval;
            }
        }

        /// <summary>
        /// Empty, never null, before the news has arrived.
        /// </summary>
        public List<GiftMessage> ReceivedGifts()
        {
            if (!HasData() || Data.receivedGifts == null)
            {
                return new List<GiftMessage>();
            }
            return Data.receivedGifts;
        }

        public List<ReceivedRequestMessage> ReceivedRequests()
        {
            if (!HasData() || Data.receivedRequests == null)
            {
                return new List<ReceivedRequestMessage>();
            }
            return Data.receivedRequests;
        }

        public void RemoveGiftById(string giftId)
        {
            ReceivedGifts().RemoveAll(gift => gift.giftId == giftId);
        }

        public void RemoveRequestById(string requestId)
        {
            ReceivedRequests().RemoveAll(request => request.requestId == requestId);
        }

        protected override void HandleDataUpdated(NewsMessage data)
        {
            _lastUpdateTime = TimeUtils.Now;
        }
    }
}

/*
 * Turns social gifting actions into change events. Requests or gifts are sent to a list of friends
 * along with an item id. Received requests are accepted or ignored, and received gifts are
 * collected, with or without resending. Each method takes a whole list and returns a single
 * IChangeEvent.
 */
using System.Collections.Generic;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;

namespace Belsavel.Social
{
	public interface IFBGiftingModelChangeEventFactory
	{
		IChangeEvent MakeSendRequestChangeEventMessage(List<FacebookFriendPlayingGameMessage> friends, int requestItemId);
		IChangeEvent MakeSendGiftChangeEventMessage(List<FacebookFriendPlayingGameMessage> friends, int giftItemId);
		IChangeEvent MakeAcceptRequestChangeEventMessage(List<ReceivedRequestMessage> receivedRequests);
		IChangeEvent MakeIgnoreRequestChangeEventMessage(List<ReceivedRequestMessage> receivedRequests);
		IChangeEvent MakeCollectAndResendGiftChangeEventMessage(List<GiftMessage> receivedGifts);
		IChangeEvent MakeCollectGiftChangeEventMessage(List<GiftMessage> receivedGifts);
	}
}

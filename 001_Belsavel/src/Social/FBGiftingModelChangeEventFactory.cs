/*
 * Converts lists of friend, request and gift messages into change-event objects for gifting
 * actions, keeping only the string ids each event needs. Each Make method walks its input list in
 * order, copies the relevant ids into fresh lists, and hands them, plus an item id where one
 * applies, to the matching event constructor. The factory holds no state, so calls can come in any
 * order. Received gifts go through the collect-and-resend event.
 */
using System.Collections.Generic;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using System;

namespace Belsavel.Social
{
	public class FBGiftingModelChangeEventFactory : IFBGiftingModelChangeEventFactory
	{
		public FBGiftingModelChangeEventFactory ()
		{
		}

		/// <summary>
		/// Copies each friend's profileId in input order, so the event carries ids rather than
		/// friend messages. An empty friends list gives an event with no recipients. For example,
		/// friends with ids "a" and "b" and requestItemId 5 give ["a","b"] with 5.
		/// </summary>
		public IChangeEvent MakeSendRequestChangeEventMessage(List<FacebookFriendPlayingGameMessage> friends, int requestItemId)
		{
			List<string> friendProfileIds = new List<string>();
			for(int i = 0; i < friends.Count; i++)
			{
				friendProfileIds.Add(friends[i].profileId);
			}

			return new ChangeEvents.SendRequestChangeEventMessage(friendProfileIds, requestItemId);
		}
		
		/// <summary>
		/// Builds its ids the same way as the request path; only the event type and the meaning of
		/// the item id differ.
		/// </summary>
		public IChangeEvent MakeSendGiftChangeEventMessage(List<FacebookFriendPlayingGameMessage> friends, int giftItemId)
		{
			List<string> friendProfileIds = new List<string>();
			for(int i = 0; i < friends.Count; i++)
			{
				friendProfileIds.Add(friends[i].profileId);
			}
			
			return new ChangeEvents.SendGiftChangeEventMessage(friendProfileIds, giftItemId);
		}

		/// <summary>
		/// Index i of requestIds and senderProfileIds come from the same received request, so
		/// consumers can pair them by position.
		/// </summary>
		public IChangeEvent MakeAcceptRequestChangeEventMessage(List<ReceivedRequestMessage> receivedRequests)
		{
			List<string> requestIds = new List<string>();
			List<string> senderProfileIds = new List<string>();
			for(int i = 0; i < receivedRequests.Count; i++)
			{
				requestIds.Add(receivedRequests[i].requestId);
				senderProfileIds.Add(receivedRequests[i].senderProfileId);
			}
			
			return new ChangeEvents.AcceptRequestChangeEventMessage(requestIds, senderProfileIds);
		}

		public IChangeEvent MakeIgnoreRequestChangeEventMessage(List<ReceivedRequestMessage> receivedRequests)
		{
			List<string> requestIds = new List<string>();
			List<string> senderProfileIds = new List<string>();
			for(int i = 0; i < receivedRequests.Count; i++)
			{
				requestIds.Add(receivedRequests[i].requestId);
				senderProfileIds.Add(receivedRequests[i].senderProfileId);
			}
			
			return new ChangeEvents.IgnoreRequestChangeEventMessage(requestIds, senderProfileIds);
		}

		/// <summary>
		/// Gift ids and sender ids stay aligned by index here in the same way.
		/// </summary>
		public IChangeEvent MakeCollectAndResendGiftChangeEventMessage(List<GiftMessage> receivedGifts)
		{
			List<string> giftIds = new List<string>();
			List<string> senderProfileIds = new List<string>();
			for(int i = 0; i < receivedGifts.Count; i++)
			{
				giftIds.Add(receivedGifts[i].giftId);
				senderProfileIds.Add(receivedGifts[i].senderProfileId);
			}

			return new ChangeEvents.CollectAndResendGiftChangeEventMessage(giftIds, senderProfileIds);
		}

		public IChangeEvent MakeCollectGiftChangeEventMessage(List<GiftMessage> receivedGifts)
		{
			throw new Exception("Collect gift change event messageis intentionally not implemented, as the default desired functionality is collect and send."+
			"If the desire is to add this to shared please implement it.", new NotImplementedException());
		}

	}
}

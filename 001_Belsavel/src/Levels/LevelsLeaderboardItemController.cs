/*
 * Holds one leaderboard row's data, decides whether a gift can go to that row's player, and sends
 * the gift. Both steps use the injected delegate when one is set. Otherwise they fall back to the
 * shared playing-friends list and the gifting model.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using System;
using Belsavel.Core.GameContext;
using Belsavel.Social;

namespace Belsavel.Levels
{
	public class LevelsLeaderboardItemController 
	{
		public int place;
		public string name;
		public int score;
		public string fbuid;
		public string imageName;
			
		public int giftItemId;
		public string giftMessage;
		public string giftDialogTitle;
		public Func<string, bool> cantSendGiftFunction;
		public Action<List<string>, int, string, string> sendGiftAction;
		
		/// <summary>
		/// Returns true (gift blocked) when there is no fbuid. With no override set, it also
		/// returns true when the friends list is not ready or the fbuid is not a playing friend;
		/// otherwise that friend's own flag decides.
		/// </summary>
		public bool CantSendGift ()
		{
			if(string.IsNullOrEmpty(fbuid)) 
			{
				return true;
			}
			if(cantSendGiftFunction == null) 
			{
				if(FacebookFriendsPlayingGame.Instance == null || !FacebookFriendsPlayingGame.IsInstantiated())
				{
					return true;
				}
				FacebookFriendPlayingGameMessage playingFriend = FacebookFriendsPlayingGame.Instance.FriendForFbuid(fbuid);
				if(playingFriend != null) 
				{
					return playingFriend.cantSendGift;
				}
				return true;
			}
			return cantSendGiftFunction(fbuid);
		}
			
		public void SendGift () 
		{			
			// Both send paths take a recipient list, so the single fbuid is wrapped in a one-item
			// list.
			List<string> sendToList = new List<string>();
			sendToList.Add(fbuid);
			if(sendGiftAction == null) 
			{
				FBGiftingModel.Instance.SendGift(sendToList, giftItemId, giftMessage, giftDialogTitle);
			} 
			else 
			{
				sendGiftAction(sendToList, giftItemId, giftMessage, giftDialogTitle);
			}
		}
	}
}

/*
 * Backs the gift-acceptance tab. The constructor takes the gift entries from FBGiftingModel and
 * answers the collection view with one fixed-size SocialCurrencyGiftCell per gift. Each row is
 * configured from the gift and its sender. SelectionDelegate must be set before rows are set up,
 * because each row's starting selection is read from it. On execute, the selected gifts are
 * accepted within the social-points request cap. A callback credits social points, and on success
 * the accepted-request stat rises and a summary slider is shown.
 */
using System.Collections.Generic;
using System;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.UserStat;
using Belsavel.UI;
using Belsavel.Items;

namespace Belsavel.Social
{
	public class SocialGiftsCollectionDataSource : ISocialCollectionDataSource, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
	{
		private List<GiftMessage> _gifts;

		public SocialGiftsCollectionDataSource()
		{
			// The model may return null; an empty list then gives zero rows.
			_gifts = Singleton<FBGiftingModel>.Instance.AcceptAndResendGiftEntries();
			
			// Acquire gift data if null
			if(_gifts == null)
			{
				_gifts = new List<GiftMessage>();
			}
		}

		// Social image, plus asset name
		public static string socialImage = "image_social_currency.png";

		#region ICollectionViewDataProvider implementation

		public int GetElementsCount()
		{
			return _gifts.Count;
		}

		public string GetElementName(int index)
		{
			return "SocialCurrencyGiftCell";
		}

		public string GetStandinName(int index)
		{
			return "-------";
		}

		public Size GetElementSize(int index)
		{
			return new Size(440, 100);
		}
		
		public Size GetElementMinSize(int index)
		{
			return new Size(440, 100);
		}
		
		public int GetElementFlexibleWidth(int index)
		{
			return 440;
		}
		
		public int GetElementFlexibleHeight(int index)
		{
			return 100;
		}		

		public void OnSetupElement(ICollectionViewElement element)
		{         
			SocialCurrencyGiftItemView giftView = element as SocialCurrencyGiftItemView;
			// GetElementsCount bounds the index to the gift list.
			ConfigureGiftRow(giftView, _gifts[element.Index]);
		}

		public void OnCleanupElement(ICollectionViewElement element)
		{   
		}
		
		#endregion

		#region ICollectionElementCallbackSubscriber implementation
		
		private void ConfigureGiftRow(SocialCurrencyGiftItemView view, GiftMessage gift)
		{
			// Get thumbnail
			ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(gift.itemId);
            // The row's gift image is the thumbnail of the board item the gift refers to.
            string imagePath = item.Thumbnail;
			
			// The gift's own sender name is used unless the sender's Facebook id matches a known
			// friend playing the game, whose full name and picture then win. With no name left, a
			// localized default is used; with no match there is no picture path, so the row shows
			// its default image.
			string senderName = gift.senderFBName;
			string senderImagePath = null;
			if(!string.IsNullOrEmpty(gift.senderFbuid))
			{
				FacebookFriendPlayingGameMessage friend = GameContextModel<FacebookFriendPlayingGameDictionaryMessage, FacebookFriendsPlayingGame>.Instance.FriendForFbuid(gift.senderFbuid);

				if(friend != null)
				{
					senderName = friend.Fullname;
					senderImagePath = friend.GetPictureLink();
				}
			}
			
			if(string.IsNullOrEmpty(senderName))
			{
				senderName = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB:GIFTING:DEFAULT_SENDER");
			}

			SocialCurrencyGiftItemView giftView = view;
			giftView.Configure(new SocialCurrencyGiftItemViewConfig()
			{
				selectionDelegate = SelectionDelegate,
				requestId = gift.giftId,
				imagePath = senderImagePath,
				giftImagePath = imagePath,
				friendName = senderName,
				giftAmount = gift.itemQuantity,
				defaultSelected = SelectionDelegate.IsSocialIdSelected(gift.giftId),
				senderLevel = gift.senderLevel
			});
		}

		#endregion

		#region ISocialCollectionDataSource implementation
		
		public ISocialSelectionDelegate SelectionDelegate {
			get;
			set;
		}

		public string ExecuteButtonText {
			get {
				return AppSharedStrings.SocialButtonGifts;
			}
		}

		/// <summary>
		/// Adds each gift id; the HashSet ignores ids already present.
		/// </summary>
		public void SelectAll(System.Collections.Generic.HashSet<string> selectedItems)
		{
			for(int i = 0; i < _gifts.Count; ++i)
			{
				selectedItems.Add(_gifts[i].giftId);
			}
		}

		/// <summary>
		/// Returns false when the cap blocks everything or when some selections were dropped. The
		/// set passed in is changed in place, so the caller sees which ids remained.
		/// </summary>
		public bool OnExecuteTapped (System.Collections.Generic.HashSet<string> selectedItems) 
		{
			bool durationSuccess = true;

			int currentAmount = GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.AcceptedSocialPointsRequest;
			
			// Handle request cap reached
			if (currentAmount >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.SocialPointsRequestCap)
			{
				// Example: with a cap of 10 and 10 already accepted, the error is shown and
				// nothing is accepted.
				MessageViewController errorController = new MessageViewController(AppSharedStrings.FailMessageTitle, AppSharedStrings.FBMaxQuickServe);
				MessageViewController.Present(errorController, ViewPresentation.Immediate);
				return false;
			}
			
			// Handle request reward exceeding request cap, decline rewards that put player over the cap
			if ((currentAmount + selectedItems.Count) > GameContextModel<AppConstantsMessage, AppConstants>.Instance.SocialPointsRequestCap)
			{
				// Example: with a cap of 10, 8 accepted and 5 selected, 13 exceeds 10, so decline
				// is 3 and the first 3 ids in the set's enumeration order are removed, leaving 2.
				// The set is copied to an array first because a HashSet has no index.
				int decline = currentAmount + selectedItems.Count - GameContextModel<AppConstantsMessage, AppConstants>.Instance.SocialPointsRequestCap;
				
				string[] selected = new string[selectedItems.Count];
				selectedItems.CopyTo(selected);
				
				for(int i = 0; i < decline; ++i)
				{
					string removedRequestId = selected[i];
					selectedItems.Remove(removedRequestId);
				}
				
				MessageViewController errorController = new MessageViewController(AppSharedStrings.FailMessageTitle, AppSharedStrings.FBMaxQuickServe);
				MessageViewController.Present(errorController, ViewPresentation.Immediate);
				
				durationSuccess = false;
			}

			var model = Singleton<FBGiftingModel>.Instance;
			// The item callback adds quantity to social points only for the app's social-points
			// item id, and other items are ignored. HandleSendSuccess and
			// AcceptGiftLimitReachedError are handed over as the later callbacks.
			model.AcceptAndResendGifts(
				selectedItems,
				(int itemId, int quantity) => {
					int socialPointsItemId = GameContextModel<AppConstantsMessage, AppConstants>.Instance.SocialPointsItemId;
					if (itemId == socialPointsItemId)
					{
                        GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.SocialPoint += quantity;	
					}
				},
				null,
				"Accept",
				null,
				HandleSendSuccess,
				AcceptGiftLimitReachedError
			);

			return durationSuccess;
		}

		/// <summary>
		/// The same count raises the accepted-request stat and fills the message; for example, 2
		/// raises the stat by 2.
		/// </summary>
		private void HandleSendSuccess(int count)
		{
			GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.IncreaseAcceptedSocialPointsRequest(count);
			
			string message = string.Format(AppSharedStrings.SocialReceivedGifts, count);
			MessageSliderViewController.Present(new MessageSliderViewController(message, socialImage), ViewPresentation.Immediate);
		}

		/// <summary>
		/// Runs when the gifting model reports the accept limit, and shows a localized error.
		/// </summary>
		private void AcceptGiftLimitReachedError()
		{
			MessageViewController errorController = new MessageViewController(AppSharedStrings.FailMessageTitle, GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB:GIFTING:ACCEPT_GIFT_LIMIT_REACHED"));
			MessageViewController.Present(errorController, ViewPresentation.Immediate);
		}

		#endregion
	}   
}

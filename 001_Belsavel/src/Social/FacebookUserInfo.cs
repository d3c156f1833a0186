/*
 * Keeps per-player request limits and used amounts without any item granularity. HandleDataUpdated
 * fills four AppRequestLimitAndHistory records from a FacebookUserInfoMessage, and the On* methods
 * add locally counted usage. Each Num...Allowed property returns the limit minus the used amount,
 * clamped at zero. LegacyAppRequestManager reads and updates this model through Instance.
 */
using System;
using System.Linq;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;

namespace Belsavel.Social {
	/// <summary>
	/// Any code using this type gets a compiler warning pointing to the replacement.
	/// </summary>
	[Obsolete("Use AppRequestUserInfo")]
	public class FacebookUserInfo : GameContextModel<FacebookUserInfoMessage, FacebookUserInfo> {
	
		private AppRequestLimitAndHistory _giftSendLimitAndHistory = new AppRequestLimitAndHistory();
		private AppRequestLimitAndHistory _giftAcceptLimitAndHistory = new AppRequestLimitAndHistory();
	
		private AppRequestLimitAndHistory _askforHelpAcceptLimitAndHistory = new AppRequestLimitAndHistory();
		private AppRequestLimitAndHistory _askforHelpSendLimitAndHistory = new AppRequestLimitAndHistory();
	
		public int GiftAcceptLimit { get { return _giftAcceptLimitAndHistory.MaxLimit; } } 
		public int NumGiftsAccepted { get { return _giftAcceptLimitAndHistory.CurrentAmount; } }
		/// <summary>
		/// With a limit of 10 and 4 accepted, the result is 6. With 12 accepted, it is 0.
		/// </summary>
		public int NumGiftAcceptRequestsAllowed { get { return Math.Max(0, GiftAcceptLimit - NumGiftsAccepted); } }
	
		public int GiftSendLimit { get { return _giftSendLimitAndHistory.MaxLimit; } } 
		public int NumGiftsSent { get { return _giftSendLimitAndHistory.CurrentAmount; } }
		public int NumGiftSendRequestsAllowed { get { return Math.Max(0, GiftSendLimit - NumGiftsSent); } }
	
		public int AskForHelpAcceptLimit { get { return _askforHelpAcceptLimitAndHistory.MaxLimit; } } 
		public int AskForHelpAcceptAmount { get { return _askforHelpAcceptLimitAndHistory.CurrentAmount; } }
		public int NumAskForHelpAcceptRequestsAllowed { get { return Math.Max(0, AskForHelpAcceptLimit - AskForHelpAcceptAmount); } }
	
		public int AskForHelpSendLimit { get { return _askforHelpSendLimitAndHistory.MaxLimit; } } 
		public int AskForHelpSendAmount { get { return _askforHelpSendLimitAndHistory.CurrentAmount; } }
		public int NumAskForHelpSendRequestsAllowed { get { return Math.Max(0, AskForHelpSendLimit - AskForHelpSendAmount); } }
	
		public long FBHUDDismissTime {
			get {
				// Before any message has been received, Data is null and the dismiss time reads as
				// 0.
				if ( Data == null ) { return 0; }
			
				return Data.hudButtonDismissTime;
			}
		}

		/// <summary>
		/// A null message keeps the current records.
		/// </summary>
		protected override void HandleDataUpdated( FacebookUserInfoMessage fbUserInfoMsg )
		{
			if ( fbUserInfoMsg == null ) { return ; }
		
			_giftSendLimitAndHistory.InitWithMessage( fbUserInfoMsg.giftSendInfo );
			_giftAcceptLimitAndHistory.InitWithMessage( fbUserInfoMsg.giftAcceptInfo );
			_askforHelpAcceptLimitAndHistory.InitWithMessage( fbUserInfoMsg.askForHelpAcceptInfo );
			_askforHelpSendLimitAndHistory.InitWithMessage( fbUserInfoMsg.askForHelpSendInfo );
		}
	
		public void OnGiftsAccepted( int numRequests )
		{
			// Only the local count grows here. A later HandleDataUpdated reinitialises the record
			// from the server message.
			_giftAcceptLimitAndHistory.CurrentAmount += numRequests;	
			DebugCurrentState();
		}
	
		public void OnGiftsSent( int numRequests )
		{
			_giftSendLimitAndHistory.CurrentAmount += numRequests;				
			DebugCurrentState();
		}
	
		public void OnAskForHelpAccepted( int numRequests )
		{
			_askforHelpAcceptLimitAndHistory.CurrentAmount += numRequests;	
			DebugCurrentState();
		}
	
		public void OnAskForHelpSent( int numRequests )
		{
			_askforHelpSendLimitAndHistory.CurrentAmount += numRequests;		
			DebugCurrentState();
		}
	
		protected void DebugCurrentState()
		{
		}
	}
}

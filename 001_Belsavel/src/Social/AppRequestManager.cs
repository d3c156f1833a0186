/*
 * Tracks how many gift and ask-for-help requests the player may still send or accept. The factory
 * hands out either a manager set through SetManager or a lazily built legacy default.
 * AppRequestManager keeps four AppRequestModel counters, one each for gift send, gift accept,
 * ask-for-help accept and ask-for-help send. HandleDataUpdated reinitialises them from the server
 * message, and the On* callbacks add local usage to them. Each query returns either a limit, a
 * current amount or the remaining allowance, globally or per item id.
 */
using System;
using System.Linq;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;

namespace Belsavel.Social {
	/// <summary>
	/// Static access point, so every caller sees the same manager. Calling SetManager(null) makes
	/// GetManager fall back to the default again.
	/// </summary>
	public class AppRequestManagerFactory
	{
		private static IAppRequestManager _appRequestManager;
		/// <summary>
		/// Built on first need and then reused. SetManager never replaces or clears it.
		/// </summary>
		private static IAppRequestManager _defaultAppRequestManager;

		public static void SetManager( IAppRequestManager appRequestManager )
		{
			_appRequestManager = appRequestManager;
		}

		public static IAppRequestManager GetManager()
		{
			if ( _appRequestManager == null )
			{
				return GetDefaultManager();
			}
			else
			{
				return _appRequestManager;
			}
		}

		private static IAppRequestManager GetDefaultManager()
		{
			if ( _defaultAppRequestManager == null )
			{
				// Without an explicit manager, queries go through LegacyAppRequestManager, which
				// reads the obsolete FacebookUserInfo model.
				_defaultAppRequestManager = new LegacyAppRequestManager();
			}

			return _defaultAppRequestManager;
		}
	}

	/// <summary>
	/// Each query pairs a limit with a current amount. The overloads without an item id read the
	/// models' overall figures, and those with one read per-item figures.
	/// </summary>
	public class AppRequestManager : GameContextModel<AppRequestUserInfoMessage>,
																	 IAppRequestManager
	{
		private AppRequestModel _giftSendModel = new AppRequestModel();
		private AppRequestModel _giftAcceptModel = new AppRequestModel();
		private AppRequestModel _askforHelpAcceptModel = new AppRequestModel();
		private AppRequestModel _askforHelpSendModel = new AppRequestModel();

		public AppRequestManager() : base()
		{
		}

		/*************** Limits *******************/
		public int GetGiftAcceptLimit()
		{
			return _giftAcceptModel.GetMaxLimit();
		}

		public int GetNumGiftsAccepted()
		{
			return _giftAcceptModel.GetCurrentAmount();
		}

		public int GetNumGiftAcceptRequestsAllowed()
		{
			// The remaining count is clamped at zero. With a limit of 5 and 7 accepted, it returns
			// 0 rather than -2.
			return Math.Max( 0, GetGiftAcceptLimit() - GetNumGiftsAccepted());
		}

		/// <summary>
		/// Per-item queries pass the item id straight to the model, so limits and amounts are
		/// tracked separately for each item.
		/// </summary>
		public int GetGiftAcceptLimit( int itemId )
		{
			return _giftAcceptModel.GetMaxLimit( itemId );
		}

		public int GetNumGiftsAccepted( int itemId )
		{
			return _giftAcceptModel.GetCurrentAmount( itemId );
		}

		public int GetNumGiftAcceptRequestsAllowed( int itemId )
		{
			return Math.Max( 0, GetGiftAcceptLimit( itemId ) - GetNumGiftsAccepted( itemId ));
		}


		public int GetGiftSendLimit()
		{
			return _giftSendModel.GetMaxLimit();
		}

		public int GetNumGiftsSent()
		{
			return _giftSendModel.GetCurrentAmount();
		}

		public int GetNumGiftSendRequestsAllowed()
		{
			return Math.Max( 0, GetGiftSendLimit() - GetNumGiftsSent());
		}

		public int GetGiftSendLimit( int itemId )
		{
			return _giftSendModel.GetMaxLimit( itemId );
		}

		public int GetNumGiftsSent( int itemId )
		{
			return _giftSendModel.GetCurrentAmount( itemId );
		}

		public int GetNumGiftSendRequestsAllowed(  int itemId )
		{
			return Math.Max( 0, GetGiftSendLimit( itemId ) - GetNumGiftsSent( itemId ));
		}



		public int GetAskForHelpAcceptLimit()
		{
			return _askforHelpAcceptModel.GetMaxLimit();
		}

		public int GetAskForHelpAcceptAmount()
		{
			return _askforHelpAcceptModel.GetCurrentAmount();
		}

		public int GetNumAskForHelpAcceptRequestsAllowed()
		{
			return Math.Max( 0, GetAskForHelpAcceptLimit() - GetAskForHelpAcceptAmount());
		}

		public int GetAskForHelpAcceptLimit( int itemId )
		{
			return _askforHelpAcceptModel.GetMaxLimit( itemId );
		}

		public int GetAskForHelpAcceptAmount( int itemId )
		{
			return _askforHelpAcceptModel.GetCurrentAmount( itemId );
		}

		public int GetNumAskForHelpAcceptRequestsAllowed( int itemId )
		{
			return Math.Max( 0, GetAskForHelpAcceptLimit( itemId ) - GetAskForHelpAcceptAmount( itemId ));
		}


		public int GetAskForHelpSendLimit()
		{
			return _askforHelpSendModel.GetMaxLimit();
		}

		public int GetAskForHelpSendAmount()
		{
			return _askforHelpSendModel.GetCurrentAmount();
		}

		public int GetNumAskForHelpSendRequestsAllowed()
		{
			return Math.Max( 0, GetAskForHelpSendLimit() - GetAskForHelpSendAmount());
		}

		public int GetAskForHelpSendLimit( int itemId )
		{
			return _askforHelpSendModel.GetMaxLimit( itemId );
		}

		public int GetAskForHelpSendAmount( int itemId )
		{
			return _askforHelpSendModel.GetCurrentAmount( itemId );
		}

		public int GetNumAskForHelpSendRequestsAllowed( int itemId )
		{
			return Math.Max( 0, GetAskForHelpSendLimit( itemId ) - GetAskForHelpSendAmount( itemId ));
		}

		/************** Callbacks/Update *******************/

		public void OnGiftsAccepted( int itemId, int numRequests )
		{
			// AddCurrentAmount takes the amount first and the item id second, the reverse of this
			// callback's parameters.
			_giftAcceptModel.AddCurrentAmount( numRequests, itemId );
			DebugCurrentState();
		}

		public void OnGiftsSent( int itemId, int numRequests )
		{
			_giftSendModel.AddCurrentAmount( numRequests, itemId );
			DebugCurrentState();
		}

		public void OnAskForHelpAccepted( int itemId, int numRequests )
		{
			_askforHelpAcceptModel.AddCurrentAmount( numRequests, itemId );
			DebugCurrentState();
		}

		public void OnAskForHelpSent( int itemId, int numRequests )
		{
			_askforHelpSendModel.AddCurrentAmount( numRequests, itemId );
			DebugCurrentState();
		}

		/// <summary>
		/// A null message leaves all four models as they were. Otherwise each model is
		/// reinitialised from its own section of the message.
		/// </summary>
		protected override void HandleDataUpdated( AppRequestUserInfoMessage appRequestUserInfoMessage)
		{
			if ( appRequestUserInfoMessage == null )
			{
				return;
			}
			
			_giftSendModel.InitWithMessage( appRequestUserInfoMessage.giftSendInfo );
			_giftAcceptModel.InitWithMessage( appRequestUserInfoMessage.giftAcceptInfo );
			_askforHelpAcceptModel.InitWithMessage( appRequestUserInfoMessage.askForHelpAcceptInfo );
			_askforHelpSendModel.InitWithMessage( appRequestUserInfoMessage.askForHelpSendInfo );
		}

		protected void DebugCurrentState()
		{
		}

	}
}

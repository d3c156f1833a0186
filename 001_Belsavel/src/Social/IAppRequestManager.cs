/*
 * Defines request-allowance queries and usage callbacks for gifts and ask-for-help, each with
 * global and per-item forms. The extension methods take a list of item ids, count the duplicates
 * with a CountMap, and call the per-item callback once for each distinct id.
 * LegacyAppRequestManager implements the interface on top of FacebookUserInfo.Instance and ignores
 * item ids.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Social {
	public interface IAppRequestManager {
		int GetNumAskForHelpAcceptRequestsAllowed();
		int GetNumAskForHelpAcceptRequestsAllowed( int itemId	);

		int GetNumAskForHelpSendRequestsAllowed();
		int GetNumAskForHelpSendRequestsAllowed( int itemId );

		int GetNumGiftAcceptRequestsAllowed();
		int GetNumGiftAcceptRequestsAllowed( int itemId );

		int GetNumGiftSendRequestsAllowed();
		int GetNumGiftSendRequestsAllowed( int itemId );

		void OnAskForHelpAccepted( int itemId, int numRequests );
		void OnAskForHelpSent( int itemId, int numRequests );
		void OnGiftsAccepted( int itemId, int numRequests );
		void OnGiftsSent( int itemId, int numRequests );
	}

	public static class IAppRequestManagerExtensions
	{
		/// <summary>
		/// For [3, 3, 7], this makes two calls: OnAskForHelpSent(3, 2) and OnAskForHelpSent(7, 1).
		/// An empty list produces no calls, and a null list throws at itemIds.Count.
		/// </summary>
		public static void OnAskForHelpSent( this IAppRequestManager manager, List<int> itemIds)
		{
			CountMap<int> itemIdToAmount = new CountMap<int>();
			for ( int i = 0 ; i < itemIds.Count ; i++ )
			{
				itemIdToAmount.Increment( itemIds[i], 1);
			}

			foreach ( KeyValuePair<int, int> itemIdAndAmount in itemIdToAmount )
			{
				manager.OnAskForHelpSent( itemIdAndAmount.Key, itemIdAndAmount.Value );
			}
		}

		/// <summary>
		/// Same grouping as above, feeding OnAskForHelpAccepted.
		/// </summary>
		public static void OnAskForHelpAccepted( this IAppRequestManager manager, List<int> itemIds)
		{
			CountMap<int> itemIdToAmount = new CountMap<int>();
			for ( int i = 0 ; i < itemIds.Count ; i++ )
			{
				itemIdToAmount.Increment( itemIds[i], 1);
			}

			foreach ( KeyValuePair<int, int> itemIdAndAmount in itemIdToAmount )
			{
				manager.OnAskForHelpAccepted( itemIdAndAmount.Key, itemIdAndAmount.Value );
			}
		}

		/// <summary>
		/// Same grouping, feeding OnGiftsSent. Each distinct item id is reported once with its
		/// total.
		/// </summary>
		public static void OnGiftsSent( this IAppRequestManager manager, List<int> itemIds)
		{
			CountMap<int> itemIdToAmount = new CountMap<int>();

			for ( int i = 0 ; i < itemIds.Count ; i++ )
			{
				itemIdToAmount.Increment( itemIds[i], 1);
			}

			foreach ( KeyValuePair<int, int> itemIdAndAmount in itemIdToAmount )
			{
				manager.OnGiftsSent( itemIdAndAmount.Key, itemIdAndAmount.Value );
			}
		}

		/// <summary>
		/// Same grouping, feeding OnGiftsAccepted.
		/// </summary>
		public static void OnGiftsAccepted( this IAppRequestManager manager, List<int> itemIds)
		{
			CountMap<int> itemIdToAmount = new CountMap<int>();

			for ( int i = 0 ; i < itemIds.Count ; i++ )
			{
				itemIdToAmount.Increment( itemIds[i], 1);
			}

			foreach ( KeyValuePair<int, int> itemIdAndAmount in itemIdToAmount )
			{
				manager.OnGiftsAccepted( itemIdAndAmount.Key, itemIdAndAmount.Value );
			}
		}
	}
	/// <summary>
	/// Both overloads of each query return the same global figure, because itemId is never read.
	/// </summary>
	public class LegacyAppRequestManager : IAppRequestManager {

		public LegacyAppRequestManager()
		{
		}

		public int GetNumAskForHelpAcceptRequestsAllowed()
		{
			return FacebookUserInfo.Instance.NumAskForHelpAcceptRequestsAllowed;
		}

		public int GetNumAskForHelpAcceptRequestsAllowed( int itemId	)
		{
			return FacebookUserInfo.Instance.NumAskForHelpAcceptRequestsAllowed;
		}

		public int GetNumAskForHelpSendRequestsAllowed()
		{
			return FacebookUserInfo.Instance.NumAskForHelpSendRequestsAllowed;
		}

		public int GetNumAskForHelpSendRequestsAllowed( int itemId )
		{
			return FacebookUserInfo.Instance.NumAskForHelpSendRequestsAllowed;
		}

		public int GetNumGiftAcceptRequestsAllowed()
		{
			return FacebookUserInfo.Instance.NumGiftAcceptRequestsAllowed;
		}

		public int GetNumGiftAcceptRequestsAllowed( int itemId )
		{
			return FacebookUserInfo.Instance.NumGiftAcceptRequestsAllowed;
		}

		public int GetNumGiftSendRequestsAllowed()
		{
			return FacebookUserInfo.Instance.NumGiftSendRequestsAllowed;
		}

		public int GetNumGiftSendRequestsAllowed( int itemId ) 
		{
			return FacebookUserInfo.Instance.NumGiftSendRequestsAllowed;
		}

		/// <summary>
		/// The per-item callback collapses into the global counter. Calls for different items all
		/// add to one total, so grouped extension calls still sum correctly.
		/// </summary>
		public void OnAskForHelpAccepted( int itemId, int numRequests )
		{
			FacebookUserInfo.Instance.OnAskForHelpAccepted( numRequests );
		}

		public void OnAskForHelpSent( int itemId, int numRequests )
		{
			FacebookUserInfo.Instance.OnAskForHelpSent( numRequests );
		}

		public void OnGiftsAccepted( int itemId, int numRequests )
		{
			FacebookUserInfo.Instance.OnGiftsAccepted( numRequests );
		}

		public void OnGiftsSent( int itemId, int numRequests )
		{
			FacebookUserInfo.Instance.OnGiftsSent( numRequests );
		}
	}
}

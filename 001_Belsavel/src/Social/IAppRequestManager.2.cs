/*
 * Limits and bookkeeping for social requests. For help requests and gifts, in both the sending and
 * the accepting direction, it reports how many are allowed, overall or for one item id.
 */
namespace Belsavel.Social
{
	public interface IAppRequestManager
	{
		int GetNumAskForHelpAcceptRequestsAllowed();
		int GetNumAskForHelpAcceptRequestsAllowed(int itemId);
		int GetNumAskForHelpSendRequestsAllowed();
		int GetNumAskForHelpSendRequestsAllowed(int itemId);
		int GetNumGiftAcceptRequestsAllowed();
		int GetNumGiftAcceptRequestsAllowed(int itemId);
		int GetNumGiftSendRequestsAllowed();
		int GetNumGiftSendRequestsAllowed(int itemId);

		/// <summary>
		/// Each of the four On… calls records an item id and the number of requests handled.
		/// </summary>
		void OnAskForHelpSent(int itemId, int numRequests);
		void OnAskForHelpAccepted(int itemId, int numRequests);
		void OnGiftsSent(int itemId, int numRequests);
		void OnGiftsAccepted(int itemId, int numRequests);
	}
}

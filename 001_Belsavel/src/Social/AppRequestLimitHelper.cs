/*
 * Filters incoming social requests and gifts down to those that can still be acted on. Each list
 * is walked in order, and entries whose id is not in the given id set are dropped. Each item id
 * gets a cap from the request manager. Entries past the cap for their item, or whose cap is zero
 * or less, are dropped too.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using System.Collections.Generic;

namespace Belsavel.Social
{
    public static class AppRequestLimitHelper
    {
        public static List<ReceivedRequestMessage> GetReceivedRequestMessagesAfterLimits (IEnumerable<string> requestIds, List<ReceivedRequestMessage> receivedRequestMessages)
        {
            CountMap<int> itemIdCounter = new CountMap<int>();
            List<ReceivedRequestMessage> receivedRequestMessagesAfterLimits = new List<ReceivedRequestMessage>();
            for (int i = 0; i < receivedRequestMessages.Count; i++)
            {
                ReceivedRequestMessage receivedRequestMessage = receivedRequestMessages[i];
                if (!EnumerableContainsString(requestIds, receivedRequestMessage.requestId))
                {
                    continue;
                }

                int itemId = receivedRequestMessage.itemId;
                int numGiftSendAllowed = AppRequestManagerFactory.GetManager().GetNumGiftSendRequestsAllowed (itemId);
                int numAskForHelpAcceptAllowed = AppRequestManagerFactory.GetManager().GetNumAskForHelpAcceptRequestsAllowed (itemId);
                // Both the gift send and the ask-for-help accept allowance must permit it, so the
                // smaller wins: allowances of 3 and 2 give a cap of 2, and three matching requests
                // for that item keep only the first two.
                int numRequestsToAccept = UnityEngine.Mathf.Min (numGiftSendAllowed, numAskForHelpAcceptAllowed);
                if (numRequestsToAccept <= 0)
                {
                    continue;
                }
                if (itemIdCounter.GetCount (itemId) >= numRequestsToAccept)
                {
                    continue;
                }
                // Counts only kept entries, per item id, and the count is local to this call.
                itemIdCounter.Increment (itemId, 1);

                receivedRequestMessagesAfterLimits.Add(receivedRequestMessage);
            }
            return receivedRequestMessagesAfterLimits;
        }

        public static List<GiftMessage> GetReceivedGiftMessagesAfterLimits (IEnumerable<string> giftIds, List<GiftMessage> giftMessages, bool willResendGifts)
        {
            CountMap<int> itemIdCounter = new CountMap<int>();
            List<GiftMessage> giftMessagesAfterLimits = new List<GiftMessage>();
            for (int i = 0; i < giftMessages.Count; i++)
            {
                GiftMessage giftMessage = giftMessages[i];
                if (!EnumerableContainsString(giftIds, giftMessage.giftId))
                {
                    continue;
                }

                int itemId = giftMessage.itemId;
                int numGiftAcceptAllowed = AppRequestManagerFactory.GetManager().GetNumGiftAcceptRequestsAllowed (itemId);
                // Without resending, the send allowance is ignored by comparing the accept
                // allowance with itself; with resending, each accepted gift must also be sendable
                // back.
                int numGiftSendAgainAllowed = !willResendGifts ? numGiftAcceptAllowed : AppRequestManagerFactory.GetManager().GetNumGiftSendRequestsAllowed (itemId);
                int numGiftsToAccept = UnityEngine.Mathf.Min (numGiftAcceptAllowed, numGiftSendAgainAllowed);
                if (numGiftsToAccept <= 0)
                {
                    continue;
                }
                if (itemIdCounter.GetCount (itemId) >= numGiftsToAccept)
                {
                    continue;
                }
                itemIdCounter.Increment (itemId, 1);

                giftMessagesAfterLimits.Add(giftMessage);
            }
            return giftMessagesAfterLimits;
        }

        /// <summary>
        /// Linear scan with string equality, run once per message, so the id set is enumerated
        /// again for every entry.
        /// </summary>
        private static bool EnumerableContainsString(IEnumerable<string> enumerable, string target)
        {
            foreach (string str in enumerable)
            {
                if (str == target)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

/*
 * Runs the game's Facebook social actions: sending ask-for-help requests and gifts, and accepting
 * or ignoring what friends sent. Each send or accept first asks the request manager from
 * AppRequestManagerFactory how many actions the item allows, then trims the recipients or messages
 * to that number. It then updates the shared friend and news models, marking friends cantSendGift
 * or cantSendRequest and removing handled messages. Next it queues a change event built by
 * changeEventFactory, raises SocialChanged, reports counts back to the request manager, and posts
 * a Facebook app request to the affected friends. The only state kept here is a per-fbuid
 * cooldown, written when requests are sent and read when filtering invitable friends. News polling
 * reports its outcome through two static events.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Events;
using Belsavel.Core.GameContext;
using Belsavel.Core.ChangeEvents;
using Belsavel.LorreNo;
using UnityEngine;
using AppStringsMessageModel = Belsavel.Core.AppStrings;
using FacebookFriendsPlayingGameMessageModel = Belsavel.Core.GameContext.FacebookFriendsPlayingGame;
using NewsMessageModel = Belsavel.Game.News;
using NewsLegacyMessageModel = Belsavel.Game.News;

namespace Belsavel.Social
{
    /// <summary>
    /// Registers itself as the observer of its own news poll, so OnAPIRequestSuccess and
    /// OnAPIRequestError are where PollNewsSucceeded and PollNewsFailed get raised.
    /// </summary>
    public class FBGiftingModel : Singleton<FBGiftingModel>, IAPIRequestObserver
    {
        /// <summary>
        /// String-table key read in SendRequests; a non-empty value stored under it replaces both
        /// the caller's message and the built-in default.
        /// </summary>
        private const string kSendRequestStringKey = "FB:GIFTING:SEND_QS_REQUEST";
        
        /// <summary>
        /// Builds every change event this class queues; because it is public and typed by
        /// interface, a different factory assigned here is used by all later calls.
        /// </summary>
        public IFBGiftingModelChangeEventFactory changeEventFactory = new FBGiftingModelChangeEventFactory();
        /// <summary>
        /// Each of these static events starts with an empty delegate, so raising it with no
        /// subscribers does not throw a NullReferenceException.
        /// </summary>
        public static event Action SocialChanged = delegate {};
        public static event Action PollNewsSucceeded = delegate {};
        public static event Action PollNewsFailed = delegate {};
        
        public void PollNewsMessage()
        {
            // When no refresh is needed, the success callback is called directly with null request
            // and response, so PollNewsSucceeded fires synchronously and no network call is made.
            if (NewsMessageModel.Instance.ShouldRefreshNews == false)
            {
                OnAPIRequestSuccess(null, null);
                return;
            }
            
            var getNewsMessage = new GetNewsMessage();
            // StormAPI later calls back OnAPIRequestSuccess or OnAPIRequestError on this instance.
            StormAPI.Instance.PerformRequest(getNewsMessage, this);
        }

        /// <summary>
        /// Maps an fbuid to the TimeUtils.Now value before which that friend is left out of
        /// invitable results; only AddSendRequestChangeEvent writes to it, and nothing in this
        /// class removes entries.
        /// </summary>
        Dictionary<string, long> _fbuidToCooldown;
        
        Dictionary<string, long> FbuidToCooldown
        {
            get
            {
                // Created on first read, so callers never have to null-check the cooldown map.
                if(_fbuidToCooldown == null)
                {
                    _fbuidToCooldown = (new Dictionary<string, long>());
                }
                    
                return _fbuidToCooldown;
            }
            
            set
            {
                _fbuidToCooldown = value;
            }
        }
        
        /// <summary>
        /// Returns a new list holding only the received gifts whose hasAcceptedGift is false, so
        /// changing the result does not change the news model's collection.
        /// </summary>
        public List<GiftMessage> AcceptAndResendGiftEntries()
        {
            var entries = new List<GiftMessage>();
            
            foreach (var giftMessage in NewsLegacyMessageModel.Instance.ReceivedGifts())
            {
                if (!giftMessage.hasAcceptedGift)
                {
                    entries.Add(giftMessage);
                }
            }
            return entries;
        }

        public List<GiftMessage> AcceptGiftEntries()
        {
            // Both accept paths show the same unaccepted gifts; whether a gift is resent is
            // decided later by the accept method the caller picks.
            return AcceptAndResendGiftEntries();
        }

        /// <summary>
        /// Same filter as the gift lists, applied to received requests with hasAcceptedRequest.
        /// </summary>
        public List<ReceivedRequestMessage> RequestEntries()
        {
            var entries = new List<ReceivedRequestMessage>();

            foreach (var sendRequestMessage in NewsLegacyMessageModel.Instance.ReceivedRequests())
            {
                if (!sendRequestMessage.hasAcceptedRequest)
                {
                    entries.Add(sendRequestMessage);
                }
            }
            return entries;
        }

        public List<IFBUserProfile> AvailableFriendsPlayingGame()
        {
            // RequestAllSendableFriends appends invitable friends onto the list returned here by
            // calling AddRange on it directly.
            return FacebookFriendsPlayingGameMessageModel.Instance.RequestableFriends();
        }
        
        public delegate void FetchInvitableFriendsCallbackSuccess(List<IFBUserProfile> contactsData);
        public delegate void FetchInvitableFriendsCallbackFailed(string message);
        
        /// <summary>
        /// Fetches invitable friends through FacebookHelper and drops every friend whose cooldown
        /// has not yet passed. FacebookHelper's plain failure and its permission failure both reach
        /// failed, carrying only the message text.
        /// </summary>
        public void RequestSendableInvitableFriends(FetchInvitableFriendsCallbackSuccess success, FetchInvitableFriendsCallbackFailed failed)
        {
            FacebookHelper.Instance.GetInvitableFriends(
                (contactsData) => {
                    var sendableInvitableFriends = new List<IFBUserProfile>();
                    // foreach casts each entry to FBUserProfile, so every item in contactsData
                    // must be of that type.
                    foreach (FBUserProfile contact in contactsData)
                    {
                        // Example: a request sent at Now 1000 with a 3600 limit stores 4600. At
                        // Now 2000 the friend is skipped; from 4600 on they are listed again,
                        // because the test is a strict less-than.
                        if (FbuidToCooldown.ContainsKey(contact.Fbuid) && TimeUtils.Now < FbuidToCooldown[contact.Fbuid])
                        {
                            continue;
                        }
                        
                        sendableInvitableFriends.Add((IFBUserProfile)contact);
                    }
                    
                    success(sendableInvitableFriends);
                },
                (message) => {
                    failed(message);
                },
                (permission, message) => {
                    failed(message);
                }, false);
        }
        
        public void RequestAllSendableFriends(FetchInvitableFriendsCallbackSuccess success, FetchInvitableFriendsCallbackFailed failed)
        {
            // The invitable fetch runs first and the playing friends are read only when it
            // succeeds, so the result has game-playing friends first and invitable ones after; a
            // failed fetch fails the whole call.
            RequestSendableInvitableFriends((sendableInvitableFriends) => {
                var allSendableFriends = AvailableFriendsPlayingGame();
                allSendableFriends.AddRange(sendableInvitableFriends);
                success(allSendableFriends);
            }, (message) => {
                failed(message);
            });
        }
        
        public bool IsFacebookFriendGiftable(string fbuid)
        {
            FacebookFriendPlayingGameMessage friendMessage = FacebookFriendsPlayingGameMessageModel.Instance.FriendForFbuid(fbuid);
            // An fbuid with no record among playing friends counts as not giftable.
            if (friendMessage == null)
            {
                return false;
            }
            return(!friendMessage.cantSendGift);
        }
        
        public void SendRequests(IEnumerable<string> fbuidsEnumerable, int timeLimitPerRequest, int sendRequestItemId, string message = null, string dialogTitle = "Send", string extraData = null, Action<int> successfulSendAction = null, Action sendAskForHelpLimitReachedAction = null)
        {
            // Sends ask-for-help requests. Missing callbacks become no-ops so later steps can call
            // them without checks. All local state and counters are updated before the Facebook
            // dialog is opened, and its success callback does nothing, so the dialog's outcome
            // does not roll anything back.
            if (successfulSendAction == null)
            {
                successfulSendAction = ((int a) => { return; });
            }
            
            if (sendAskForHelpLimitReachedAction == null)
            {
                sendAskForHelpLimitReachedAction = (() => { return; });
            }
            
            if (String.IsNullOrEmpty(message))
            {
                message = "Send request";
            }
            
            // A zero or negative allowance for this item calls the limit callback and returns
            // before any state changes.
            int numToSend = AppRequestManagerFactory.GetManager().GetNumAskForHelpSendRequestsAllowed(sendRequestItemId);
            if (numToSend <= 0)
            {
                sendAskForHelpLimitReachedAction();
                return;
            }
            
            // The string-table value wins even over a message the caller passed.
            var dynamicMessage = AppStringsMessageModel.Instance.StringForKey(kSendRequestStringKey);
            if (!String.IsNullOrEmpty(dynamicMessage))
            {
                message = dynamicMessage;
            }
            
            // Example: an allowance of 3 with 5 fbuids gives Take(3), so the first three in
            // enumeration order are used. The enumerable is walked twice, once by Count and once
            // by Take, so it must yield the same sequence both times.
            int numAvailableToSend = Mathf.Min(numToSend, fbuidsEnumerable.Count());
            var fbuids = fbuidsEnumerable.Take(numAvailableToSend).ToArray(); // so we don't send to more than the app request manager can manage
            
            // An empty recipient list returns silently and does not call the limit callback.
            if (fbuids.Length == 0)
            {
                return;
            }
            
            // Marks known friends cantSendRequest, sets a cooldown for every recipient and queues
            // the change event; this must happen before the counters below are reported.
            AddSendRequestChangeEvent(fbuids, sendRequestItemId, timeLimitPerRequest);
            
            successfulSendAction(fbuids.Length);
            AppRequestManagerFactory.GetManager().OnAskForHelpSent(sendRequestItemId, fbuids.Length);
            
            // Runs SetFriendCantSendRequest on every recipient that has a friend record.
            ProfileIdsFromFBUID(fbuids, SetFriendCantSendRequest);
            
            FacebookHelper.AddAppRequestSuccess requestSuccessDelegate = ((string requestId, List<string> recipients) => { DidAddAppRequestSuccessSendRequest(requestId, recipients); });
            FacebookHelper.Instance.AddAppRequest(message, fbuids, dialogTitle, extraData, requestSuccessDelegate);   
        }
        
        public void SendGift(IEnumerable<string> fbuidsEnumerable, int sendGiftItemId, string message = null, string dialogTitle = "Send", string extraData = null, Action<int> successfulSendAction = null, Action sendLimitReachedAction = null)
        {
            // Follows SendRequests with the gift allowance, but skips the string-table override,
            // the cooldowns and the profile-id pass. successfulSendAction may stay null here, so
            // it is checked before it is called.
            if (String.IsNullOrEmpty(message))
            {
                message = "Send gift";
            }
            
            int numToSend = AppRequestManagerFactory.GetManager().GetNumGiftSendRequestsAllowed(sendGiftItemId);
            if (numToSend <= 0)
            {
                if (sendLimitReachedAction == null)
                {
                    sendLimitReachedAction = delegate() { };
                }

                sendLimitReachedAction();
                return;
            }
            
            int numAvailableToSend = Mathf.Min(numToSend, fbuidsEnumerable.Count());
            var fbuids = fbuidsEnumerable.Take(numAvailableToSend).ToArray(); // so we don't send to more than the app request manager can manage
                
            if (fbuids.Length == 0)
            {
                return;
            }
            
            // Marks known recipients cantSendGift, which makes IsFacebookFriendGiftable return
            // false for them from then on.
            AddSendGiftChangeEvent(fbuids, sendGiftItemId);

            if (successfulSendAction != null)
            {
                successfulSendAction(fbuids.Length);
            }
            AppRequestManagerFactory.GetManager().OnGiftsSent(sendGiftItemId, fbuids.Length);
            
            FacebookHelper.AddAppRequestSuccess requestSuccessDelegate = ((string requestId, List<string> recipients) => { DidAddAppRequestSuccessSendGift(requestId, recipients); });
            FacebookHelper.Instance.AddAppRequest(message, fbuids, dialogTitle, extraData, requestSuccessDelegate);
        }
        
        public void AcceptRequests(IEnumerable<string> requestIds, string message = null, string dialogTitle = "Accept", string extraData = null, Action<int> successfulSendAction = null, Action acceptAskForHelpOrSendGiftLimitReachedAction = null)
        {            
            // Accepting a request uses up an accept allowance and also counts as a gift sent, so
            // the cap is the smaller of the two. Example: 5 gifts left and 2 accepts left give
            // numToAccept 2.
            if (String.IsNullOrEmpty(message))
            {
                message = "Accept request";
            }
            
            var requestManager = AppRequestManagerFactory.GetManager();
            
            var numToGift = requestManager.GetNumGiftSendRequestsAllowed(); // Each ask for help is automatically counted as a send since they're sent back
            var numToAskForHelp = requestManager.GetNumAskForHelpAcceptRequestsAllowed();
            var numToAccept = Mathf.Min(numToGift, numToAskForHelp);
            if (numToAccept <= 0)
            {
                if (acceptAskForHelpOrSendGiftLimitReachedAction == null)
                {
                    acceptAskForHelpOrSendGiftLimitReachedAction = delegate() { };
                }

                acceptAskForHelpOrSendGiftLimitReachedAction();
                return;
            }
            
            var receivedRequests = NewsLegacyMessageModel.Instance.ReceivedRequests();
            // The limit helper decides which of requestIds match received requests and may be
            // accepted; the loop below still applies numToAccept.
            var validReceivedRequests = AppRequestLimitHelper.GetReceivedRequestMessagesAfterLimits(requestIds, receivedRequests);

            var fbuidsForRequestsAccepted = new HashSet<string>();
            var receivedRequestsToSend = new List<ReceivedRequestMessage>();
            var itemIdsAccepted = new List<int>();
            int numAccepted = 0;
            // A request with no sender is still accepted and counted but gets no reply request.
            // The HashSet merges several requests from one sender into one recipient.
            foreach (ReceivedRequestMessage receivedRequest in validReceivedRequests)
            {
                if (receivedRequest.senderFbuid != null)
                {
                    FacebookHelper.Instance.RemoveAppRequestFromFbuid(receivedRequest.senderFbuid);
                    fbuidsForRequestsAccepted.Add(receivedRequest.senderFbuid);
                }

                receivedRequestsToSend.Add(receivedRequest);
                itemIdsAccepted.Add(receivedRequest.itemId);
                ++numAccepted;

                // Checked after adding, so exactly numToAccept requests are taken when enough are
                // valid; numToAccept is at least 1 at this point.
                if (numAccepted >= numToAccept) // quit when done
                {
                    break;
                }
            }

            if (receivedRequestsToSend.Count > 0)
            {
                // Removes each accepted request from the news model and queues the change event.
                // Both counters then get the same item-id list, one entry per accepted request.
                AddAcceptRequestChangeEvent(receivedRequestsToSend);

                if (successfulSendAction != null)
                {
                    successfulSendAction(receivedRequestsToSend.Count);
                }
                
                requestManager.OnAskForHelpAccepted(itemIdsAccepted);
                requestManager.OnGiftsSent(itemIdsAccepted);
            }
            
            if (fbuidsForRequestsAccepted.Count > 0)
            {
                // The distinct senders are copied into an array and receive a single app request
                // in one call.
                string[] fbuidsArray = new string[fbuidsForRequestsAccepted.Count];
                fbuidsForRequestsAccepted.CopyTo(fbuidsArray);
                FacebookHelper.AddAppRequestSuccess requestSuccessDelegate = ((string requestId, List<string> recipients) => { DidAddAppRequestSuccessAcceptRequest(requestId, recipients); });
                FacebookHelper.Instance.AddAppRequest(message, fbuidsArray, dialogTitle, extraData, requestSuccessDelegate);
            }
        }
        
        public void IgnoreRequests(List<string> requestIds, Action<int> successfulIgnoreAction = null)
        {    
            // Ignoring checks no allowance. Each id is matched against received requests by a
            // linear search where the first match wins. Ids with no match or no sender are
            // skipped, and successfulIgnoreAction runs only when at least one request was ignored.
            var receivedRequests = NewsLegacyMessageModel.Instance.ReceivedRequests();
            
            var requestsToIgnore = new List<ReceivedRequestMessage>();
            
            foreach (var requestId in requestIds)
            {
                ReceivedRequestMessage foundInboxMessage = null;
                foreach (var giftMessage in receivedRequests)
                {
                    if (giftMessage.requestId == requestId)
                    {
                        foundInboxMessage = giftMessage;
                        break;
                    }
                }
                
                if(foundInboxMessage == null || foundInboxMessage.senderFbuid == null)
                {
                    continue;
                }

                requestsToIgnore.Add(foundInboxMessage);
            }

            if (requestsToIgnore.Count > 0)
            {
                AddIgnoreRequestChangeEvent(requestsToIgnore);
                
                if (successfulIgnoreAction == null)
                {
                    successfulIgnoreAction = delegate(int a) { return; };
                }
                
                successfulIgnoreAction(requestsToIgnore.Count);
            }
        }
        
        // when receivedGiftAction is called, it is up to the receiver to decide how to handle the gifts (using FB credits, microtransactions, etc)
        public void AcceptAndResendGifts(IEnumerable<string> giftIds, Action<int, int> receivedGiftAction, string message = null, string dialogTitle = "Accept", string extraData = null, Action<int> successfulSendAction = null, Action acceptGiftlimitReachedAction = null)
        {
            // Every missing callback is replaced with a no-op, so the steps below call them
            // without checks.
            if (String.IsNullOrEmpty(message))
            {
                message = "Accept gift";
            }
            
            if (successfulSendAction == null)
            {
                successfulSendAction = ((int a) => { return; });
            }
            
            if (acceptGiftlimitReachedAction == null)
            {
                acceptGiftlimitReachedAction = () => { return; };
            }

            if (receivedGiftAction == null)
            {
                receivedGiftAction = ((a, b) => { return; });
            }

            // Applies the accept allowance and sends one app request to the distinct senders; true
            // tells the limit helper these gifts will also be resent.
            List<GiftMessage> giftsToAccept = ProcessGiftsToAccept(giftIds, message, dialogTitle, extraData, acceptGiftlimitReachedAction, true);

            if (giftsToAccept.Count > 0)
            {
                // Uses the resend form of the change event. HandleCollectAndResendGift broadcasts
                // both a receive event and a send event for each gift, and the accepted gifts are
                // reported both as accepted and as sent.
                var giftChangeEvent = changeEventFactory.MakeCollectAndResendGiftChangeEventMessage(giftsToAccept);
                AddCollectGiftChangeEvent(giftsToAccept, receivedGiftAction, giftChangeEvent, HandleCollectAndResendGift);
                successfulSendAction(giftsToAccept.Count);
                var itemIds = giftsToAccept.Select(giftMessage => giftMessage.itemId).ToList();
                AppRequestManagerFactory.GetManager().OnGiftsAccepted(itemIds);
                AppRequestManagerFactory.GetManager().OnGiftsSent(itemIds);
            }
        }

        // when receivedGiftAction is called, it is up to the receiver to decide how to handle the gifts (using FB credits, microtransactions, etc)
        public void AcceptGifts(IEnumerable<string> giftIds, Action<int, int> receivedGiftAction, string message = null, string dialogTitle = "Accept", string extraData = null, Action<int> successfulSendAction = null, Action acceptGiftlimitReachedAction = null)
        {    
            if (String.IsNullOrEmpty(message))
            {
                message = "Accept gift";
            }
            
            if (successfulSendAction == null)
            {
                successfulSendAction = ((int a) => { return; });
            }
            
            if (acceptGiftlimitReachedAction == null)
            {
                acceptGiftlimitReachedAction = () => { return; };
            }

            if (receivedGiftAction == null)
            {
                receivedGiftAction = ((a, b) => { return; });
            }
                
            // With false, the limit helper treats these as plain accepts, but ProcessGiftsToAccept
            // still posts an app request to the senders.
            List<GiftMessage> giftsToAccept = ProcessGiftsToAccept(giftIds, message, dialogTitle, extraData, acceptGiftlimitReachedAction, false);
            
            if (giftsToAccept.Count > 0)
            {
                // Uses the plain collect event. HandleCollectGift broadcasts only the receive
                // event, and only OnGiftsAccepted is reported.
                var giftChangeEvent = changeEventFactory.MakeCollectGiftChangeEventMessage(giftsToAccept);
                AddCollectGiftChangeEvent(giftsToAccept, receivedGiftAction, giftChangeEvent, HandleCollectGift);
                successfulSendAction(giftsToAccept.Count);
                var itemIds = giftsToAccept.Select(giftMessage => giftMessage.itemId).ToList();
                AppRequestManagerFactory.GetManager().OnGiftsAccepted(itemIds);
            }
        }
        
				/// <summary>
				/// Takes at most GetNumGiftAcceptRequestsAllowed gifts from those the limit helper
				/// returns, clears each sender's pending Facebook app request, and posts one app
				/// request to the distinct senders with a do-nothing success callback. The news
				/// model is left unchanged here; callers remove the gifts through
				/// AddCollectGiftChangeEvent. When the allowance is used up it calls the limit
				/// callback and returns an empty list.
				/// </summary>
				List<GiftMessage> ProcessGiftsToAccept(IEnumerable<string> giftIds, string message, string dialogTitle, string extraData, Action acceptGiftlimitReachedAction, bool willResendGitfts)
				{
            var numGifts = AppRequestManagerFactory.GetManager().GetNumGiftAcceptRequestsAllowed();
            if (numGifts <= 0)
            {
                acceptGiftlimitReachedAction();
                return new List<GiftMessage>();
            }
            
            var receivedGifts = NewsLegacyMessageModel.Instance.ReceivedGifts();
            var validReceivedGifts = AppRequestLimitHelper.GetReceivedGiftMessagesAfterLimits(giftIds, receivedGifts, willResendGitfts);

            var fbuidsForGiftsAccepted = new HashSet<string>();
            var giftMessagesToProcess = new List<GiftMessage>();
            var itemIdsAccepted = new List<int>();
            var numProcessed = 0;
            for (var i = 0; i < validReceivedGifts.Count; i++)
            {
                var receivedGift = validReceivedGifts[i];
                // Checked before adding, so at most numGifts gifts are taken. Example: numGifts 2
                // with three valid gifts keeps the first two.
                if (numProcessed >= numGifts)
                {
                    break;
                }

                giftMessagesToProcess.Add(receivedGift);
                itemIdsAccepted.Add(receivedGift.itemId);
                ++numProcessed;
                
                // A gift with a null or empty sender is still processed and counted, but no app
                // request goes to anyone on its behalf.
                if (String.IsNullOrEmpty(receivedGift.senderFbuid))
                {
                    continue;
                }

                FacebookHelper.Instance.RemoveAppRequestFromFbuid(receivedGift.senderFbuid);
                fbuidsForGiftsAccepted.Add(receivedGift.senderFbuid);
            }

            if (fbuidsForGiftsAccepted.Count > 0)
            {
                string[] fbuidsArray = new string[fbuidsForGiftsAccepted.Count];
                fbuidsForGiftsAccepted.CopyTo(fbuidsArray);
                FacebookHelper.AddAppRequestSuccess requestSuccessDelegate = ((string requestId, List<string> recipients) => { });
                FacebookHelper.Instance.AddAppRequest(message, fbuidsArray, dialogTitle, extraData, requestSuccessDelegate);
            }
            
            return giftMessagesToProcess;
				}
        
        // PRIVATE
        
        void AddSendRequestChangeEvent(string[] recipients, int sendRequestItemId, int timeLimitPerRequest)
        {
            // Only fbuids with a friend record go into the change event and get cantSendRequest,
            // but every recipient gets a cooldown, non-players included. Example: a 86400 limit at
            // Now 1000 stores 87400.
            var friendsSent = new List<FacebookFriendPlayingGameMessage>();

            for (var i = 0; i < recipients.Length; ++i)
            {
                var fbuid = recipients[i];
                FacebookFriendPlayingGameMessage friendMessage = FacebookFriendsPlayingGameMessageModel.Instance.FriendForFbuid(fbuid);
                if (friendMessage != null)
                {
                    friendsSent.Add(friendMessage);
                    friendMessage.cantSendRequest = true;
                }
            }
            
            foreach (string fbuid in recipients)
            {
                this.FbuidToCooldown[fbuid] = TimeUtils.Now + timeLimitPerRequest;
            }
            
            // When no recipient is a known playing friend, no change event is queued, but
            // SocialChanged still fires.
            if (friendsSent.Count > 0)
            {
                ChangeEventController.Instance.AddChangeEvent(changeEventFactory.MakeSendRequestChangeEventMessage(friendsSent, sendRequestItemId));
            }
            
            SocialChanged();
        }
        
        void DidAddAppRequestSuccessSendRequest(string requestId, List<string> recipients)
        {
        }
        
        void AddSendGiftChangeEvent(string[] recipients, int sendGiftItemId)
        {
            // The GiftSendEvent count is the number of known friends, not the number of
            // recipients. Example: three fbuids of which one is a known friend broadcast a count
            // of 1.
            var friendsSent = new List<FacebookFriendPlayingGameMessage>();

            for (var i = 0; i < recipients.Length; ++i)
            {
                var fbuid = recipients[i];
                FacebookFriendPlayingGameMessage friendMessage = FacebookFriendsPlayingGameMessageModel.Instance.FriendForFbuid(fbuid);
                if (friendMessage != null)
                {
                    friendsSent.Add(friendMessage);
                    friendMessage.cantSendGift = true;
                }
            }
            if (friendsSent.Count > 0)
            {
                ChangeEventController.Instance.AddChangeEvent(changeEventFactory.MakeSendGiftChangeEventMessage(friendsSent, sendGiftItemId));
                EventManager.Broadcast(new GiftSendEvent(sendGiftItemId, friendsSent.Count));
            }

            SocialChanged();
        }

        void DidAddAppRequestSuccessSendGift(string requestId, List<string> recipients)
        {
        }
        
        void AddAcceptRequestChangeEvent(List<ReceivedRequestMessage> requestsToSend)
        {
            // Removes each request from the news model and broadcasts one GiftSendEvent of
            // quantity 1 per request, which matches the per-request OnGiftsSent count in
            // AcceptRequests. One change event then covers the whole batch.
            foreach (ReceivedRequestMessage requestToSend in requestsToSend)
            {
                NewsLegacyMessageModel.Instance.RemoveRequestById(requestToSend.requestId);
                EventManager.Broadcast(new GiftSendEvent(requestToSend.itemId, 1));
            }
            
            ChangeEventController.Instance.AddChangeEvent(changeEventFactory.MakeAcceptRequestChangeEventMessage(requestsToSend));
            SocialChanged();
        }
        
        void AddIgnoreRequestChangeEvent(List<ReceivedRequestMessage> requestsToIgnore)
        {
            // Removes the requests from the news model just as accepting does, but broadcasts no
            // gift events.
            foreach (ReceivedRequestMessage requestToIgnore in requestsToIgnore)
            {
                NewsLegacyMessageModel.Instance.RemoveRequestById(requestToIgnore.requestId);
            }
            
            ChangeEventController.Instance.AddChangeEvent(changeEventFactory.MakeIgnoreRequestChangeEventMessage(requestsToIgnore));
            SocialChanged();
        }
        
        void DidAddAppRequestSuccessAcceptRequest(string requestId, List<string> recipients)
        {
        }
        
        void AddCollectGiftChangeEvent(IEnumerable<GiftMessage> giftsToResend, Action<int, int> receivedGiftAction, IChangeEvent giftChangeEvent, Action<GiftMessage> triggerEventsForGiftProcessed)
        {            
            // Shared by both accept paths. For each gift it removes the gift from the news model,
            // fires the mode-specific events through triggerEventsForGiftProcessed, then hands the
            // item id and quantity to receivedGiftAction. The change event was built by the caller
            // from the same list before this loop ran.
            var enumerator = giftsToResend.GetEnumerator();
            while (enumerator.MoveNext())
            {
                GiftMessage giftToResend = enumerator.Current;
                NewsLegacyMessageModel.Instance.RemoveGiftById(giftToResend.giftId);
                triggerEventsForGiftProcessed(giftToResend);
                
                receivedGiftAction(giftToResend.itemId, giftToResend.itemQuantity);

                if (String.IsNullOrEmpty(giftToResend.senderFbuid))
                {
                    continue;
                }
                
                // A sender who is a known playing friend is marked cantSendGift, so
                // IsFacebookFriendGiftable returns false for them afterwards.
                FacebookFriendPlayingGameMessage friendMessage = FacebookFriendsPlayingGameMessageModel.Instance.FriendForFbuid(giftToResend.senderFbuid);
                if (friendMessage != null)
                {
                    friendMessage.cantSendGift = true;
                }
            }
            
            // Queued once after the loop, even when none of the gifts had a sender.
            ChangeEventController.Instance.AddChangeEvent(giftChangeEvent);
            SocialChanged();
        }

        // specific handling for AcceptAndResend - listen for this event if you care
        void HandleCollectAndResendGift(GiftMessage giftToResend)
        {
            // A resent gift counts as one unit sent back, whatever quantity was received.
            EventManager.Broadcast(new GiftReceiveEvent(giftToResend.itemId, giftToResend.itemQuantity));
            EventManager.Broadcast(new GiftSendEvent(giftToResend.itemId, 1));
        }

        // specific handling for Accept - listen for this event if you care
        void HandleCollectGift(GiftMessage giftCollected)
        {
            EventManager.Broadcast(new GiftReceiveEvent(giftCollected.itemId, giftCollected.itemQuantity));
        }
        
        List<String> ProfileIdsFromFBUID(IEnumerable<String> fbuids, Action<FacebookFriendPlayingGameMessage> friendMessageAdded)
        {
            // Looks up each fbuid's friend record, collects its profileId and passes the record to
            // the callback; fbuids with no record are skipped. A null callback becomes a no-op.
            if (friendMessageAdded == null)
            {
                friendMessageAdded = delegate(FacebookFriendPlayingGameMessage a) { return; };
            }
            
            var profileIds = new List<string>();
            
            var enumerator = fbuids.GetEnumerator();
            while (enumerator.MoveNext())
            {
                String fbuid = enumerator.Current;
                FacebookFriendPlayingGameMessage friendMessage = FacebookFriendsPlayingGameMessageModel.Instance.FriendForFbuid(fbuid);
                if (friendMessage != null)
                {
                    profileIds.Add(friendMessage.profileId);
                    friendMessageAdded(friendMessage);
                }
            }
            
            return profileIds;
        }
        
        void SetFriendCantSendRequest(FacebookFriendPlayingGameMessage friendMessage)
        {
            // A friend marked here is one AddSendRequestChangeEvent has already marked, so a
            // second pass leaves them unchanged.
            friendMessage.cantSendRequest = true;
        }
        
        // OUR NEWS CALLBACKS!
        public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
        {
            // PollNewsMessage also calls this directly with null request and response, so neither
            // argument may be read here without a null check.
            PollNewsSucceeded();
        }
        
        public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
        {
            // Reached only through StormAPI's error callback; when PollNewsMessage skips the
            // request, it never comes here.
            PollNewsFailed();
        }
    }
}

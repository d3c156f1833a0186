/*
 * Supplies the rows of the social Requests section from the received requests that FBGiftingModel
 * holds, copied once when the source is built. Each row is a SocialCurrencyRequestItemView showing
 * the sender's name, picture and current selection state. That state is read through
 * SelectionDelegate, which must be assigned before rows are set up. Selections are keyed by
 * requestId. Executing accepts all selected requests through FBGiftingModel, which is given a
 * count slider callback and a limit-reached error callback.
 */
using System;
using System.Collections.Generic;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game;

namespace Belsavel.Social
{
    /// <summary>
    /// Data source class that determines what is shown in the social Requests section
    /// </summary>
    public class SocialRequestsCollectionDataSource: ISocialCollectionDataSource
    {
        #region ICollectionElementCallbackSubscriber 

        /// <summary>
        /// The list is fixed when the object is built. Later news reaches the screen only when a
        /// new data source is created.
        /// </summary>
        List<ReceivedRequestMessage> _requests;
        
        public SocialRequestsCollectionDataSource()
        {
            // build up data models
            _requests = FBGiftingModel.Instance.RequestEntries();
            // A null result becomes an empty list, so the count is 0 rather than a null
            // dereference.
            if (_requests == null) {
                _requests = new List<ReceivedRequestMessage>();
            }
        }
        
        /// <summary>
        /// The image shown in the slider once requests are accepted.
        /// </summary>
        public static string socialImage = "image_social_currency.png";
        public int GetElementsCount()
        {
            return _requests.Count;
        }
        
        /// <summary>
        /// Every row uses the same prefab and the same fixed 440 by 100 sizes, whatever its index.
        /// </summary>
        public string GetElementName(int index)
        {
            return "SocialCurrencyRequestCell";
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
        
        /// <summary>
        /// The row is chosen by the element's own Index, which must fall inside the list taken at
        /// construction.
        /// </summary>
        public void OnSetupElement(ICollectionViewElement element)
        {
            var view = element as SocialCurrencyRequestItemView;
            ConfigureRequestRow (view, _requests [element.Index]);
        }
        
        public void OnCleanupElement(ICollectionViewElement element)
        {        
        }
        
        // setup new info
        void ConfigureRequestRow(SocialCurrencyRequestItemView view, ReceivedRequestMessage request)
        {
            var friendName = request.facebookName;
            string friendPicLink = null;  
            
            // The name is chosen in this order: a friend profile found by the sender's Facebook
            // uid, then the name on the request, then the localized default sender. The picture
            // link stays null unless a profile is found.
            if (!string.IsNullOrEmpty(request.senderFbuid))
            {
                // profile
                var profile = FacebookFriendsPlayingGame.Instance.FriendForFbuid(request.senderFbuid);
                if(profile != null){
                    friendName = profile.Fullname;
                    friendPicLink = profile.GetPictureLink();
                }
            }
            
            if(string.IsNullOrEmpty(friendName)) {
                friendName = AppStrings.Instance.StringForKey("FB:GIFTING:DEFAULT_SENDER");
            }

            // defaultSelected reads the shared selection set, so reloaded rows show their current
            // checked state.
            view.Configure(new SocialCurrencyRequestItemViewConfig {
                selectionDelegate = this.SelectionDelegate, 
                requestId = request.requestId,
                imagePath = friendPicLink,
                friendName = friendName,
                defaultSelected = SelectionDelegate.IsSocialIdSelected (request.requestId),
                senderLevel = request.senderLevel
            });
        }
        #endregion
        
        #region SocialScollectionDelegate 
        public ISocialSelectionDelegate SelectionDelegate {
            get;
            set;
        }
        public string ExecuteButtonText {
            get { return AppSharedStrings.SocialButtonRequests; }
        }
        
        /// <summary>
        /// Adds every request id to the caller's set. Ids already present stay as they are.
        /// </summary>
        public void SelectAll (HashSet<string> _selectedItems) {
            for (int i = 0; i < _requests.Count; i++) {
                _selectedItems.Add (_requests [i].requestId);
            }
        }
        
        /// <summary>
        /// Always returns true, which makes the collection controller continue to the next section
        /// instead of dismissing.
        /// </summary>
        public bool OnExecuteTapped(HashSet<string> selectedItems)
        {
            FBGiftingModel.Instance.AcceptRequests(selectedItems, 
                null, 
                "Accept", 
                null,
                SentSlider, 
                AcceptAskForHelpOrSendGiftLimitReachedError
             );
            
            return true;
        }
        
        #endregion
        
        #region Error Messages
        /// <summary>
        /// The accepted count fills the placeholder in the shared message; a count of 3 puts 3 into
        /// the text.
        /// </summary>
        void SentSlider(int count)
        {
            string message = string.Format(AppSharedStrings.SocialSentGifts, count);
            MessageSliderViewController.Present(new MessageSliderViewController(message, socialImage), ViewPresentation.Immediate);                         
        }
        
        /// <summary>
        /// Passed to AcceptRequests as the callback for hitting the accept limit.
        /// </summary>
        void AcceptAskForHelpOrSendGiftLimitReachedError()
        {     
            MessageViewController messageController = new MessageViewController(
                    AppSharedStrings.FailMessageTitle, 
                    AppStrings.Instance.StringForKey("FB:GIFTING:ACCEPT_ASK_FOR_HELP_LIMIT_REACHED"),
                    "MessageDialog",
                    null,
                    null,
                    null,
                    null,
                    false,
                    true,
                    true
                );
            
            MessageViewController.Present(messageController, ViewPresentation.Immediate);
        }
        
        #endregion
    }
}

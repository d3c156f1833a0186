/*
 * Drives the add-friends dialog: it loads friends from FBGiftingModel, preselects a rotating batch
 * and sends requests to the selected ids. The flow is Present → ShowView (create dialog, configure
 * view, InitFriendList) → ContactsSuccess or ContactsFailed → SetupFriendList → RefreshView. The
 * controller is also the collection's data provider, serving rows from _filteredFriendList and
 * selection state from _selectedFriendIds. A page number kept in PlayerPrefs moves the starting
 * point of the preselected batch after each send and resets once its saved time expires.
 * OnViewDismiss unhooks events and stops later Facebook callbacks from acting.
 */
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Social;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;

namespace Belsavel.Game
{
    public class NeighborAddFriendsViewController : ICollectionElementDataProvider<IFBUserProfile>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider, IViewEventSubscriber, IViewShowBeginSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Every row uses this size as both its preferred and minimum size.
        /// </summary>
        public static Size cellSize = new Size(420f, 100f);
        
        private NeighborAddFriendsView _neighborAddFriendsView;
        /// <summary>
        /// _friendList holds every loaded profile. _filteredFriendList and _filteredFriendIdList
        /// are the shown rows and their ids, and _selectedFriendIds is what gets sent. The last
        /// three stay null until SetupFriendList runs.
        /// </summary>
        private List<IFBUserProfile> _friendList;
        private List<IFBUserProfile> _filteredFriendList;
        private HashSet<string> _filteredFriendIdList;
        private HashSet<string> _selectedFriendIds;

        private bool _showGameFriends;
        /// <summary>
        /// Batch index that sets where preselection starts in _friendList. It is incremented per
        /// send and persisted.
        /// </summary>
        private int _friendListPage;
        private const string kFriendListPagePlayerPrefKey = "FRIEND_LIST_PAGE_NUMBER";
        private const string kFriendListPageExperiationKey = "FRIEND_LIST_PAGE_NUMBER_EXPIRATION";
        
        /// <summary>
        /// Cleared in OnViewDismiss, so contact callbacks that arrive after the dialog is gone are
        /// ignored; set again when a show begins.
        /// </summary>
        private bool _handleFacebookCallback = true;


        /// <summary>
        /// The saved page is read here, so the batch offset is fixed when the controller is built.
        /// </summary>
        public NeighborAddFriendsViewController(bool showGameFriends = false)
        {
            _showGameFriends = showGameFriends;
            LoadSavedFriendPageNumber();
        }

        public bool IsPresenting { get; private set; }

        public static void Present(NeighborAddFriendsViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }
    
        /// <summary>
        /// SocialChanged is subscribed here and removed in OnViewDismiss. While the dialog is up,
        /// any social change reloads the whole list.
        /// </summary>
        private void ShowView()
        {
            IsPresenting = true;
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("NeighborAddDialog", delegate(Dialog dialog)
            {
                Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);
                FBGiftingModel.SocialChanged += OnSocialChanged;

                _neighborAddFriendsView = dialog.GetComponent<NeighborAddFriendsView>();
                _neighborAddFriendsView.Configure(this);

                InitFriendList();
                
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                dialog.SubscribeToViewEvents(this);
                dialog.Show();

            });
        }

        /// <summary>
        /// Starts over with an empty _friendList. In game-friends mode, friends already playing are
        /// placed first. Both modes then request invitable friends, which SetupFriendList appends.
        /// The processing dialog stays up until one of the callbacks dismisses it.
        /// </summary>
        private void InitFriendList()
        {
            _friendList = new List<IFBUserProfile>();

            ProcessingViewController processViewController = new ProcessingViewController("ProcessingViewDialog");
            ProcessingViewController.Present(processViewController, ViewPresentation.Immediate);
            if (_showGameFriends)
            {
                List<IFBUserProfile> gameFriendsList = Singleton<FBGiftingModel>.Instance.AvailableFriendsPlayingGame();
                _friendList.AddRange(gameFriendsList);

                Singleton<FBGiftingModel>.Instance.RequestSendableInvitableFriends(ContactsSuccess, ContactsFailed);
            }
            else
            {
                Singleton<FBGiftingModel>.Instance.RequestSendableInvitableFriends(ContactsSuccess, ContactsFailed);
            }
        }

        /// <summary>
        /// Success path: closes the processing dialog, rebuilds the lists and selection, then
        /// updates select-all and reloads the rows.
        /// </summary>
        public void ContactsSuccess(List<IFBUserProfile> contactsData)
        {
            if (!_handleFacebookCallback)
            {
                return;
            }

            ProcessingViewController.Dismiss();
            SetupFriendList(contactsData);
            RefreshView();
        }

        public void ContactsFailed(string message)
        {
            if (!_handleFacebookCallback)
            {
                return;
            }

            ProcessingViewController.Dismiss();
            _neighborAddFriendsView.ShowFailedView();
        }

        private void RefreshData()
        {
            InitFriendList();
        }

        private void RefreshView()
        {
            RefreshSelectAll();
            _neighborAddFriendsView.Refresh();
        }

        /// <summary>
        /// Adds a friend both as shown and as selected, unless the selection is already at
        /// FacebookMaximumRequests; in that case it returns false and adds nothing. As a result,
        /// after setup the shown rows are exactly the preselected batch.
        /// </summary>
        private bool AddToSelectedFriendIds(IFBUserProfile friend)
        {
            if (_selectedFriendIds.Count >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookMaximumRequests)
            {
                return false;
            }

            _selectedFriendIds.Add(friend.Fbuid);
            _filteredFriendIdList.Add(friend.Fbuid);
            _filteredFriendList.Add(friend);

            return true;
        }

        /// <summary>
        /// Recreates the shown and selected collections each time, so a reload after SocialChanged
        /// starts clean. An empty list leaves them empty.
        /// </summary>
        private void SetupFriendList(List<IFBUserProfile> contactsData)
        {
            _friendList.AddRange(contactsData);
            _filteredFriendList = new List<IFBUserProfile>();
            _filteredFriendIdList = new HashSet<string>();
            _selectedFriendIds = new HashSet<string>();
            
            if (_friendList.Count == 0)
            {
                return;
            }
            
            // Starts the batch at page × max, wrapping around the list. Example: max 50, page 3,
            // 120 friends gives 150 % 120 = 30. The first loop takes indices 30–79, reaches the
            // cap, and the second loop stops at once. With 40 friends the offset is also 30: the
            // first loop takes 30–39 and the second takes 0–29, so all 40 are included.
            int offset = (GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookMaximumRequests * _friendListPage) % _friendList.Count;
            for (int i = offset; i < _friendList.Count; i++)
            {
                IFBUserProfile friend = _friendList[i];
                if (!AddToSelectedFriendIds(friend))
                {
                    break;
                }
            }

            // Wraps to the start of the list for the friends before the offset, until the cap
            // stops it.
            for (int i = 0; i < offset; i ++)
            {
                IFBUserProfile friend = _friendList[i];
                if (!AddToSelectedFriendIds(friend))
                {
                    break;
                }
            }
        }

        public void CloseDialog()
        {
            _neighborAddFriendsView.GetComponent<Dialog>().Hide();
        }

        public void OnViewShowBegin(GameObject view)
        {
            _handleFacebookCallback = true;
        }

        public void OnViewHideBegin(GameObject view)
        {
        }

        public void OnViewDismiss(GameObject view)
        {
            _handleFacebookCallback = false;
            FBGiftingModel.SocialChanged -= OnSocialChanged;
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            ProcessingViewController.Dismiss();

            IsPresenting = false;

            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
        
        /// <summary>
        /// Returns 0 while no data has arrived, so a reload before ContactsSuccess shows an empty
        /// list.
        /// </summary>
        public int GetElementsCount()
        {
            return _filteredFriendList == null ? 0 : _filteredFriendList.Count;
        }

        public string GetElementName(int index)
        {
            return "NeighborAddFacebookFriendCell";
        }

        public string GetStandinName(int index)
        {
            return "-------";
        }

        public Size GetElementSize(int index)
        {
            return cellSize;
        }

        public Size GetElementMinSize(int index)
        {
            return cellSize;
        }

        public int GetElementFlexibleWidth(int index)
        {
            return 0;
        }

        public int GetElementFlexibleHeight(int index)
        {
            return 0;
        }

        /// <summary>
        /// A row shows its level only above 1. It starts checked when its id is in the current
        /// selection.
        /// </summary>
        public void OnSetupElement(ICollectionViewElement element)
        {
            NeighborAddFacebookFriendItemView view = element as NeighborAddFacebookFriendItemView;
            IFBUserProfile data = GetElementData(element.Index);
            view.Configure(new NeighborAddFacebookFriendItemViewConfig()
                {
                    controller = this,
                    friendId = data.Fbuid,
                    friendName = data.Fullname,
                    friendLevel = data.Level,
                    showFriendLevel = data.Level > 1,
                    imagePath = data.GetPictureLink(),
                    defaultSelected = _selectedFriendIds.Contains(data.Fbuid)
                });
        }

        public void OnCleanupElement(ICollectionViewElement element)
        {
            NeighborAddFacebookFriendItemView view = element as NeighborAddFacebookFriendItemView;
            view.CleanUp();
        }

        /// <summary>
        /// Returns null for indices past the end of the shown list or before data has arrived.
        /// </summary>
        public IFBUserProfile GetElementData(int index)
        {
            if (_filteredFriendList == null || index >= _filteredFriendList.Count)
            {
                return null;
            }

            return _filteredFriendList[index];
        }

        /// <summary>
        /// At the cap, the player sees a message built from the limit and gets false back, so the
        /// row resets its toggle. Otherwise the id is added and select-all is re-evaluated.
        /// </summary>
        public bool AddSelectedFriend(string friendId)
        {
            if (_selectedFriendIds.Count >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookMaximumRequests)
            {
                string message = string.Format(AppSharedStrings.FailMessageBodyTooManyFBFriends,
                    GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookMaximumRequests);
                MessageViewController controller = new MessageViewController(AppSharedStrings.FailMessageTitle, message);
                MessageViewController.Present(controller, ViewPresentation.Immediate);
                return false;
            }
            
            _selectedFriendIds.Add(friendId);
            RefreshSelectAll();
            return true;
        }
        
        public void RemoveSelectedFriend(string friendId)
        {
            _selectedFriendIds.Remove(friendId);
            RefreshSelectAll();
        }
        
        public void OnSocialChanged()
        {
            RefreshData();
        }

        private void IncrementFriendPageNumber()
        {
            _friendListPage++;
            PlayerPrefs.SetInt(kFriendListPagePlayerPrefKey, _friendListPage);
        }

        /// <summary>
        /// The "expiration" key holds the time the page was last reset. The saved page is kept
        /// while that time plus FacebookFriendListPageExpirationTime is still later than now.
        /// Otherwise both the page and the reset time are written fresh (page 0, now). Example:
        /// reset at 1000 with a window of 86400 keeps the page until 87400.
        /// </summary>
        private void LoadSavedFriendPageNumber()
        {
            _friendListPage = 0;
            int experationTime = PlayerPrefs.GetInt(kFriendListPageExperiationKey, 0);
            if (experationTime + GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookFriendListPageExpirationTime > TimeUtils.Now)
            {
                _friendListPage = PlayerPrefs.GetInt(kFriendListPagePlayerPrefKey, 0);
            }
            else
            {
                int updatedTime = System.Convert.ToInt32(TimeUtils.Now);
                PlayerPrefs.SetInt(kFriendListPagePlayerPrefKey, 0);
                PlayerPrefs.SetInt(kFriendListPageExperiationKey, updatedTime);
            }
        }

        public bool ShouldShowGameFriends()
        {
            return _showGameFriends;
        }

        /// <summary>
        /// Case-insensitive substring match over the full list. Every match, up to the cap, is
        /// shown and selected; earlier manual picks are discarded. An empty search matches every
        /// name, so it shows the first max friends from the start of the list rather than the
        /// rotated batch.
        /// </summary>
        public void FilterWithInput(string inputString)
        {
            string lowerCaseSearchText = inputString.ToLower();
            _filteredFriendList.Clear();
            _filteredFriendIdList.Clear();
            _selectedFriendIds.Clear();
            foreach (IFBUserProfile profile in _friendList)
            {
                string name = profile.Fullname.ToLower();
                if (_filteredFriendIdList.Count < GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookMaximumRequests)
                {
                    if (name.Contains(lowerCaseSearchText))
                    {
                        _filteredFriendList.Add(profile);
                        _filteredFriendIdList.Add(profile.Fbuid);
                        _selectedFriendIds.Add(profile.Fbuid);
                    }
                }
                else
                {
                    break;
                }
            }
            RefreshView();
        }

        /// <summary>
        /// The shown list is never longer than the cap, so selecting all of it cannot exceed
        /// FacebookMaximumRequests. Deselecting replaces the set instead of clearing it.
        /// </summary>
        public void SelectAll(bool selectAll)
        {
            if (selectAll)
            {
                foreach (IFBUserProfile profile in _filteredFriendList)
                {
                    _selectedFriendIds.Add(profile.Fbuid);
                }
            }
            else
            {
                _selectedFriendIds = new HashSet<string>();
            }
            RefreshView();
        }

        /// <summary>
        /// Select-all reads as on when something is selected and either the cap is reached or every
        /// shown id is selected. Example: with a cap of 50 and 10 rows shown, it is on only when
        /// all 10 ids are in the set.
        /// </summary>
        private void RefreshSelectAll()
        {
            _neighborAddFriendsView.SetAllSelected(_selectedFriendIds.Count > 0 && (
                _selectedFriendIds.Count == GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookMaximumRequests || 
                _selectedFriendIds.IsSupersetOf(_filteredFriendIdList)));
        }
        
        /// <summary>
        /// The page advances before sending, so the next controller built starts at the following
        /// batch; the current lists are not rebuilt.
        /// </summary>
        public void ActionButtonTapped()
        {
            IncrementFriendPageNumber();
            Singleton<FBGiftingModel>.Instance.SendRequests(
                _selectedFriendIds,
                GameContextModel<AppConstantsMessage, AppConstants>.Instance.FbTimeLimitPerRequest,
                GameContextModel<AppConstantsMessage, AppConstants>.Instance.SocialPointsItemId,
                null, "Send", null);
            RefreshView();
        }
    }
}

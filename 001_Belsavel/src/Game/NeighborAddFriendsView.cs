/*
 * The add-friends dialog's view. Configure connects the controller as the collection's data
 * provider and element callback subscriber, and sets the texts for the mode. Every user action
 * (close, select-all, search, action button) is forwarded to the controller. Reloads are held back
 * until the view's show begins, and from then on the controller calls Refresh as data changes.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class NeighborAddFriendsView : MonoBehaviour, IConfigurable<NeighborAddFriendsViewController>, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        [SerializeField] private Toggle _selectAllToggle;
        [SerializeField] private InputField _searchField;
        [SerializeField] private FontController _headerText;
        [SerializeField] private FontController _buttonText;
        [SerializeField]
        private GameObject _collectionContainer;
        [SerializeField]
        private GameObject _friendsCollectionView;
        [SerializeField]
        private GameObject _connectionFailedView;

        private CollectionView _collectionView;
        private NeighborAddFriendsViewController _controller;

        /// <summary>
        /// Gate for Refresh: false after each Configure and true from OnViewShowBegin onward, so
        /// the collection is not reloaded before the dialog starts showing.
        /// </summary>
        private bool _setupComplete = false;

        private void Awake()
        {
            _collectionView = _collectionContainer.gameObject.GetComponent<CollectionView>();
            // This subscription is what delivers OnViewShowBegin; OnDestroy removes it.
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }

        void OnDestroy()
        {
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }
        
        public void Configure(NeighborAddFriendsViewController controller)
        {
            _controller = controller;
            _setupComplete = false;

            _collectionView.ElementCallbackSubscriber = _controller;
            _collectionView.DataProvider = _controller;
            _connectionFailedView.SetActive(false);
            _friendsCollectionView.SetActive(true);

            // Game-friends mode uses the "select friends / request" texts; otherwise both labels
            // read as an invite.
            if (_controller.ShouldShowGameFriends())
            {
                _headerText.text = AppSharedStrings.FBSelectFriends;
                _buttonText.text = AppSharedStrings.FBRequestFromFriends;
            }
            else
            {
                _headerText.text = AppSharedStrings.FBInviteFriends;
                _buttonText.text = AppSharedStrings.FBInviteFriends;
            }
        }

        /// <summary>
        /// Friend data may arrive before showing begins, and those earlier Refresh calls were
        /// skipped. Reloading here shows whatever the controller holds at that point.
        /// </summary>
        public void OnViewShowBegin(GameObject view)
        {
            _setupComplete = true;
            Refresh();
        }

        public void Refresh()
        {
            if (_setupComplete)
            {
                _collectionView.ReloadData();
            }
        }

        public void ShowFailedView()
        {
            _connectionFailedView.SetActive(true);
        }
        
        public void SetAllSelected(bool allSelected)
        {
            _selectAllToggle.SetIsOn(allSelected);
        }
        
        public void OnClosePressed()
        {
            _controller.CloseDialog();
        }

        /// <summary>
        /// The controller sets this toggle itself through SetAllSelected. Only touched changes
        /// count as the user choosing select-all or select-none.
        /// </summary>
        public void OnToggle(bool toggleOn)
        {
            if (!_selectAllToggle.WasTouched())
            {
                return;
            }

            _controller.SelectAll(toggleOn);
        }

        /// <summary>
        /// Each edit re-filters from the full list. The controller also resets the selection to the
        /// new matches.
        /// </summary>
        public void OnSearchTextUpdated(string newSearchText)
        {
            _controller.FilterWithInput(newSearchText);
        }

        public void OnActionButtonTapped()
        {
            _controller.ActionButtonTapped();
        }
    }
}

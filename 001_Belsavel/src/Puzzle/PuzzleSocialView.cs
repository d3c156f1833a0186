/*
 * Connects the dialog's UI to a PuzzleSocialController. Configure makes the controller both the
 * data provider and the element callback subscriber of the collection view, subscribes to game
 * context and social-change events, turns select-all on, and shows either the data panel or the
 * empty panel. Either event clears the controller's data and selection, then refreshes the panels,
 * which reloads the list through the controller's lazy loader. The button handlers forward to the
 * controller, and OnDestroy removes both event subscriptions.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Social;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Puzzle
{
    public class PuzzleSocialView : MonoBehaviour, IConfigurable<PuzzleSocialController>
    {
        [SerializeField] private GameObject _dataView;
        [SerializeField] private GameObject _noDataView;
        [SerializeField] private Toggle _selectAllToggle;
        [SerializeField] private Button _sendButton;
        [SerializeField] private CollectionView _collectionView;
        [SerializeField] private GridLayoutGroup _layout;

        public GridLayoutGroup Layout
        {
            get
            {
                return _layout;
            }
        }

        private PuzzleSocialController _controller;

        /// <summary>
        /// Configure runs on each show, and each call removes both handlers before adding them again,
        /// so repeated shows keep a single subscription.
        /// </summary>
        public void Configure(PuzzleSocialController controller)
        {
            _controller = controller;
            _collectionView.ElementCallbackSubscriber = _controller;
            _collectionView.DataProvider = _controller;

            GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
            FBGiftingModel.SocialChanged -= OnSocialChanged;
            GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
            FBGiftingModel.SocialChanged += OnSocialChanged;

            // Only the toggle's state is set here; this call does not change the controller's
            // selected indices.
            ToggleSelectAll(true);
            UpdateDataViews();
        }

        /// <summary>
        /// Removes the static event handlers so the destroyed view is no longer called.
        /// </summary>
        private void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
            FBGiftingModel.SocialChanged -= OnSocialChanged;
        } 

        /// <summary>
        /// Passes every row under the collection view, including inactive ones, so those rows get
        /// the new checkbox state as well.
        /// </summary>
        public void OnSelectAllTapped()
        {
            _controller.SelectAllTapped(_collectionView.GetComponentsInChildren<PuzzleSocialRowView>(true), _selectAllToggle.isOn);
        }

        public void OnSendButtonTapped()
        {
            _controller.SendButtonTapped();
        }

        public void OnInviteButtonTapped()
        {
            _controller.InviteButtonTapped();
        }

        /// <summary>
        /// Clearing first means HasData in UpdateDataViews reloads through loadData.
        /// </summary>
        private void OnSocialChanged()
        {
            if (_controller != null)
            {
                _controller.Clear();
            }

            UpdateDataViews();
        }

        #region UI

        /// <summary>
        /// Requires _controller to be set, since HasData is called first.
        /// </summary>
        private void UpdateDataViews()
        {
            if (_controller.HasData())
            {
                _dataView.SetActive(true);
                if (_collectionView != null)
                {
                    _collectionView.ReloadData();
                }
                _noDataView.SetActive(false);
                _selectAllToggle.gameObject.SetActive(true);
                _sendButton.gameObject.SetActive(true);
            }
            else
            {
                _dataView.SetActive(false);
                _noDataView.SetActive(true);
                _selectAllToggle.gameObject.SetActive(false);
                _sendButton.gameObject.SetActive(false);
            }
        }

        public void ToggleSelectAll(bool selected)
        {
            _selectAllToggle.isOn = selected;
        }

        private void HandleGameContextUpdated(System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Reload the collection view whenever this key is among the updated game context keys
            if (keys != null && keys.ContainsKey("FacebookFriendsPlayingGame"))
            {
                OnSocialChanged();
            }
        }

        #endregion
    }
}

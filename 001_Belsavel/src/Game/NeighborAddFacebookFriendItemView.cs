/*
 * A single row in the add-friends list. Configure fills in the toggle, name, level and picture
 * from a config built by NeighborAddFriendsViewController.OnSetupElement. Toggle changes go back
 * to that controller, which keeps the set of selected ids and may refuse an addition.
 */
using Belsavel.Core;
using Belsavel.Social;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// Values for one friend row. defaultSelected reflects whether the controller's selected set
    /// already holds friendId.
    /// </summary>
    public class NeighborAddFacebookFriendItemViewConfig
    {
        public NeighborAddFriendsViewController controller;
        public string friendId;
        public string imagePath;

        public string friendName;
        public bool defaultSelected;
        public int friendLevel;
        public bool showFriendLevel;
    }

    public class NeighborAddFacebookFriendItemView : MonoBehaviour, IConfigurable<NeighborAddFacebookFriendItemViewConfig>, ICollectionViewElement
    {
        [SerializeField] private Toggle _selection;
        [SerializeField] private Image _friendImage;
        [SerializeField] private FontController _friendName;
        [SerializeField] private FontController _friendLevel;
        [SerializeField] private GameObject _friendLevelContainer;

        private NeighborAddFriendsViewController _controller;
        private string _friendId;

        public void Configure(NeighborAddFacebookFriendItemViewConfig config)
        {
            // Rows can be configured again for another friend. Stopping coroutines ends an earlier
            // profile-image download, so it cannot finish later and overwrite _friendImage with
            // the previous friend's picture.
            this.StopAllCoroutines();

            _controller = config.controller;
            _friendId = config.friendId;
            _selection.SetIsOn(config.defaultSelected);
            _friendName.text = config.friendName;
            
            _friendLevelContainer.SetActive(config.showFriendLevel);
            _friendLevel.text = config.friendLevel.ToString();            

            // The bundled thumbnail name is passed as the fallback image for the download.
            this.StartCoroutine(Singleton<FacebookHelper>.Instance.DownloadProfileImage(config.imagePath, _friendImage, "guide_sam_thumb.png"));
        }

        public int Index { get; set; }

        public void CleanUp()
        {
        }

        /// <summary>
        /// Acts only when _selection.WasTouched() is true. Otherwise it returns, so the SetIsOn
        /// calls in Configure and below are not sent back to the controller.
        /// </summary>
        public void OnToggled(bool toggleOn)
        {
            if (!_selection.WasTouched())
            {
                return;
            }

            if (toggleOn)
            {
                // AddSelectedFriend returns false once the selection has reached
                // FacebookMaximumRequests (it also shows a message). The toggle is then turned
                // back off so it matches the controller's set.
                if (!_controller.AddSelectedFriend(_friendId))
                {
                    _selection.SetIsOn(false);
                }
            }
            else
            {
                _controller.RemoveSelectedFriend(_friendId);
            }
        }
    }
}

/*
 * Displays one user profile in the selection list. Configure stores the row controller, starts a
 * coroutine that downloads the profile picture into the image, and sets the name text. Checkbox
 * changes are forwarded to the controller, which adds the row's index; ToggleCheckbox sets the
 * checkbox from outside.
 */
using Belsavel.Core;
using Belsavel.Social;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Puzzle
{
    public class PuzzleSocialRowView : MonoBehaviour, IConfigurable<PuzzleSocialRowController>, ICollectionViewElement
    {
        [SerializeField] private Image _image;
        [SerializeField] private Toggle _checkbox; 
        [SerializeField] private FontController _friendName;

        private PuzzleSocialRowController _controller;

        public void Configure(PuzzleSocialRowController controller)
        {
            _controller = controller;

            StartCoroutine(Singleton<FacebookHelper>.Instance.DownloadProfileImageForFbuid(_controller.profile.Fbuid, "large", _image, null, true));
            _friendName.text = _controller.profile.Fullname;
        }

        /// <summary>
        /// Reads _controller, so it must only run after Configure.
        /// </summary>
        public void OnCheckboxSelected()
        {
            _controller.RowSelected(_checkbox.isOn);
        }

        #region UI

        public void ToggleCheckbox(bool selected)
        {
            _checkbox.isOn = selected;
        }

        #endregion

        #region ICollectionViewElement Implementation

        public int Index { get; set; }

        #endregion
    }
}

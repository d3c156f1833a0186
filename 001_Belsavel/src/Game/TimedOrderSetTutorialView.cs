using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game {
    /// <summary>
    /// Tutorial slideshow. In forced mode the player can only move forward, using a full-screen tap
    /// target.
    /// </summary>
    public class TimedOrderSetTutorialView : MonoBehaviour, IConfigurable<bool> {

        [SerializeField] private Slideshow _slideshow = null;
        [SerializeField] private GameObject _buttonContainer = null;
        [SerializeField] private GameObject _fullScreenButton = null;

        private bool _forceProgress;

        public void Configure(bool forceProgress) {

            // Optionally preventing the player from going back to previous pages of instructions.
            _forceProgress = forceProgress;

            // Always starts from the first page, even when the view is configured again.
            _slideshow.SelectedIndex = 0;

            RefreshButtonVisibility();
        }


        /// <summary>
        /// If _forceProgress is true, we show a clickable button (fullscreen transparent button) to 
        /// advance to the next instruction page.  The normal buttons are hidden.
        /// 
        /// Each time the user reaches the last page, we want to show the buttons for advancing to
        /// the next state with "Go" or closing the dialog with "Got it"
        /// </summary>
        private void RefreshButtonVisibility() {
            // Outside forced mode the main buttons always show. In forced mode they appear only on
            // the last page, since looping is off and the end can be reached.
            bool showMainButton = !_forceProgress || _slideshow.IsAtEnd;
            _buttonContainer.SetActive(showMainButton);
            _slideshow.LeftButtonEnabled = !_forceProgress;
            _slideshow.ShouldLoop = !_forceProgress;
            
            _fullScreenButton.SetActive(_forceProgress);
        }

        // slideshow has changed page
        public void HandleSlideshowIndexChanged(int selectedIndex) {
            RefreshButtonVisibility();
        }
    }
}

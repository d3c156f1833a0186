/*
 * Recap dialog view that receives its dismiss handler through Configure and forwards the
 * start-building button tap to it. Configure must run before the button can be tapped.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class TutorialRecapViewConfig
    {
        /// <summary>
        /// The object whose Dismiss runs on the button tap; in TutorialRecapViewController this is
        /// the controller itself.
        /// </summary>
        public ITutorialRecapViewDismissible dismissible;

        public TutorialRecapViewConfig (ITutorialRecapViewDismissible dismissible)
        {
            this.dismissible = dismissible;
        }
    }

    public class TutorialRecapView : MonoBehaviour , IConfigurable<TutorialRecapViewConfig>
    {
        private ITutorialRecapViewDismissible _dismissible;

        public void Configure (TutorialRecapViewConfig data)
        {
            _dismissible = data.dismissible;
        }

        // Called by button
        public void OnStartBuildingTapped ()
        {
            _dismissible.Dismiss();
        }
    }
}

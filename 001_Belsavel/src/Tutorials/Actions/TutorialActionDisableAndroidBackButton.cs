/*
 * Turns the Android back button off while the action runs. The earlier setting is kept in
 * _wasEnabled, so OnActionEnded restores that value rather than forcing the button back on.
 */
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionDisableAndroidBackButton : TutorialAction
    {
        private bool _wasEnabled;

        public override void OnActionStarted()
        {
            _wasEnabled = AndroidBackButtonManager.Instance.backButtonEnabled;
            AndroidBackButtonManager.Instance.backButtonEnabled = false;
        }

        public override void OnActionEnded()
        {
            AndroidBackButtonManager.Instance.backButtonEnabled = _wasEnabled;
        }
    }
}

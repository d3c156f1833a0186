/*
 * Turns off the static tap-outside-to-exit switch while the action runs. Its prior value is saved
 * in _wasEnabled, so ending restores that value instead of forcing it on.
 */
using Belsavel.CellBoard;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionDisableTapOutsideToExitGameMode : TutorialAction
    {
        private bool _wasEnabled;

        public override void OnActionStarted()
        {
            _wasEnabled = TapOutsideObjectToExitGameMode.IsEnabled;
            TapOutsideObjectToExitGameMode.IsEnabled = false;
        }

        public override void OnActionEnded()
        {
            TapOutsideObjectToExitGameMode.IsEnabled = _wasEnabled;
        }
    }
}

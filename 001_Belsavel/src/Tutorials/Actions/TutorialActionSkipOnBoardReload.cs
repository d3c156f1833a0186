/*
 * Skips the whole current tutorial if the board is reloaded while this step runs. It listens for
 * game context updates between start and end, and it reacts only when the updated keys include
 * "Board".
 */
using System.Collections.Generic;
using Belsavel.Core.GameContext;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionSkipOnBoardReload : TutorialAction
    {
        public override void OnActionStarted()
        {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }

        public override void OnActionEnded()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
        }

        private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            if (updatedKeys.ContainsKey("Board"))
            {
                // Unsubscribes before skipping so a later update cannot trigger a second skip; the
                // repeat removal in OnActionEnded is then a harmless no-op.
                GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
                TutorialManager.Instance.SkipCurrentTutorial();
            }
        }
    }
}

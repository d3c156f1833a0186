/*
 * Turns on every Toggle reached through the message's game-object info when the action starts and
 * turns each one off when it ends, skipping entries that are not Toggles.
 */
using UnityEngine.UI;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionEnableUIToggles : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;

        public override void OnActionStarted()
        {
            foreach (var component in _gameObjectInfo.GetComponentList<Toggle>())
            {
                var toggle = component as Toggle;
                if (toggle == null)
                {
                    continue;
                }
                // Setting isOn through the property fires onValueChanged, so listeners on these
                // toggles run as if the player had changed them.
                toggle.isOn = true;
            }
        }

        public override void OnActionEnded()
        {
            foreach (var component in _gameObjectInfo.GetComponentList<Toggle>())
            {
                var toggle = component as Toggle;
                if (toggle == null)
                {
                    continue;
                }
                // The end state is always off, not whatever value the toggle held before the
                // start.
                toggle.isOn = false;
            }
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);

            base.LoadFromMessage(message);
        }
    }
}

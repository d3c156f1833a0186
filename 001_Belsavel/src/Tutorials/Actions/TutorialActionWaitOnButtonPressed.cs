/*
 * Waits for any Button found through the message's game-object info to be clicked. At start it
 * adds a runtime onClick listener to each Button, and at end it removes those listeners.
 */
using UnityEngine.UI;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionWaitOnButtonPressed : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private bool _buttonPressed;

        public override void OnActionStarted()
        {
            // The flag starts true and is cleared only when at least one button is hooked up, so
            // an empty lookup meets the exit condition at once instead of waiting forever.
            _buttonPressed = true;

            foreach (var component in _gameObjectInfo.GetComponentList<Button>())
            {
                var button = component as Button;
                if (button == null)
                {
                    continue;
                }
                button.onClick.AddListener(HandleButtonClicked);
                _buttonPressed = false;
            }
        }

        public override void OnActionEnded()
        {
            // Buttons are looked up again here, so RemoveListener may reach a button that was
            // never subscribed; on a UnityEvent that call has no effect.
            foreach (var component in _gameObjectInfo.GetComponentList<Button>())
            {
                var button = component as Button;
                if (button == null)
                {
                    continue;
                }
                button.onClick.RemoveListener(HandleButtonClicked);
            }
        }

        public override bool IsExitConditionMet()
        {
            return _buttonPressed;
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);

            base.LoadFromMessage(message);
        }

        private void HandleButtonClicked()
        {
            _buttonPressed = true;
        }
    }
}

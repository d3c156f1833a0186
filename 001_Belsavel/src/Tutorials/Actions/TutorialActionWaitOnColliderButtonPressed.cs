/*
 * Waits for any ColliderButton found through the message's game-object info to be pressed. At
 * start it adds a listener to each ColliderButton, and at end it removes those listeners.
 */
using Belsavel.InputHandling;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionWaitOnColliderButtonPressed : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private bool _buttonPressed;

        public override void OnActionStarted()
        {
            // The flag stays true unless a ColliderButton is found. For example, two entries that
            // are both not ColliderButtons leave it true, so the exit condition holds immediately.
            _buttonPressed = true;

            foreach (var component in _gameObjectInfo.GetComponentList<ColliderButton>())
            {
                var colliderButton = component as ColliderButton;
                if (colliderButton == null)
                {
                    continue;
                }
                colliderButton.AddListener(HandleButtonClicked);
                _buttonPressed = false;
            }
        }

        public override void OnActionEnded()
        {
            // The buttons are queried again rather than stored, so removal reaches whatever the
            // lookup returns at end time.
            foreach (var component in _gameObjectInfo.GetComponentList<ColliderButton>())
            {
                var colliderButton = component as ColliderButton;
                if (colliderButton == null)
                {
                    continue;
                }
                colliderButton.RemoveListener(HandleButtonClicked);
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
            // A press on any one subscribed button is enough to meet the exit condition.
            _buttonPressed = true;
        }
    }
}

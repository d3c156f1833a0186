/*
 * While the action runs, the inspector-assigned onClick listeners of the Buttons found through the
 * message's game-object info are switched off, together with any ButtonDebouncer on the same
 * object. Both are switched back on when the action ends. LoadFromMessage must run first, because
 * both hooks read _gameObjectInfo.
 */
using UnityEngine.UI;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionClearButtonListeners : TutorialAction
    {
        /// <summary>
        /// The button list is queried afresh in each hook, so the end pass acts on whatever the
        /// lookup finds at that time rather than on a list kept from the start.
        /// </summary>
        private TutorialActionGameObjectInfo _gameObjectInfo;

        public override void OnActionStarted()
        {
            foreach (var component in _gameObjectInfo.GetComponentList<Button>())
            {
                var button = component as Button;
                if (button == null)
                {
                    continue;
                }
                // The debouncer is disabled before the listeners go off and re-enabled after they
                // come back, so the two steps run in mirrored order.
                var buttonDebouncer = button.GetComponent<Belsavel.UI.ButtonDebouncer>();
                if (buttonDebouncer != null)
                {
                    buttonDebouncer.enabled = false;
                }
                DisableListeners(button);
            }
        }

        public override void OnActionEnded()
        {
            foreach (var component in _gameObjectInfo.GetComponentList<Button>())
            {
                var button = component as Button;
                if (button == null)
                {
                    continue;
                }
                EnableListeners(button);
                var buttonDebouncer = button.GetComponent<Belsavel.UI.ButtonDebouncer>();
                if (buttonDebouncer != null)
                {
                    buttonDebouncer.enabled = true;
                }
            }
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);

            base.LoadFromMessage(message);
        }

        /// <summary>
        /// Only persistent listeners are touched, meaning those assigned in the inspector;
        /// listeners added at runtime with AddListener keep firing.
        /// </summary>
        private void DisableListeners(Button button)
        {
            for (var i = 0; i < button.onClick.GetPersistentEventCount(); i++)
            {
                button.onClick.SetPersistentListenerState(i, UnityEngine.Events.UnityEventCallState.Off);
            }
        }

        private void EnableListeners(Button button)
        {
            for (var i = 0; i < button.onClick.GetPersistentEventCount(); i++)
            {
                // Each listener is set to RuntimeOnly rather than to its earlier state, so a
                // listener that was EditorAndRuntime comes back as runtime-only.
                button.onClick.SetPersistentListenerState(i, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
            }
        }
    }
}

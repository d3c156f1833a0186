/*
 * Waits until any Toggle under the named objects changes value. An onValueChanged listener sets
 * _toggleChanged, which the exit condition reads.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionWaitOnToggleChanged : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        /// <summary>
        /// This flag is never reset in OnActionStarted, so once a change is seen it stays true for
        /// this instance.
        /// </summary>
        private bool _toggleChanged;

        public override void OnActionStarted()
        {
            foreach (var gameObject in _gameObjectInfo.GetObjectList())
            {
                // GetComponentInChildren also finds a Toggle on a child of the named object; the
                // end hook removes listeners through GetComponentList instead.
                var toggle = gameObject.GetComponentInChildren<Toggle>();
                if (toggle == null)
                {
                    continue;
                }
                toggle.onValueChanged.AddListener(HandleToggleValueChanged);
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
                toggle.onValueChanged.RemoveListener(HandleToggleValueChanged);
            }
        }

        public override bool IsExitConditionMet()
        {
            return _toggleChanged;
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);
            base.LoadFromMessage(message);
        }

        /// <summary>
        /// The new value is ignored, so a change to on or to off counts the same.
        /// </summary>
        private void HandleToggleValueChanged(bool value)
        {
            _toggleChanged = true;
        }
    }
}

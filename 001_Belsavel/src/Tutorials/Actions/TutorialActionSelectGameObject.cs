/*
 * Selects the first GameObject from the message's object info. The current selection is cleared,
 * the object is whitelisted in the SelectionManager, and then it is selected. Ending only removes
 * the object from the whitelist; the selection itself stays in place.
 */
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionSelectGameObject : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private GameObject _gameObject;

        public override void OnActionStarted()
        {
            GameObject[] gameObjectList = _gameObjectInfo.GetObjectList();
            // With an empty list, nothing is deselected or selected on start.
            if (gameObjectList.Length <= 0)
            {
                return;
            }

            _gameObject = gameObjectList[0];

            SelectionManager.Instance.Deselect();
            SelectionManager.Instance.WhiteListGameObject(_gameObject);
            SelectionManager.Instance.SelectObject(_gameObject);
        }

        public override void OnActionEnded()
        {
            SelectionManager.Instance.RemoveGameObjectFromWhiteList(_gameObject);
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);

            base.LoadFromMessage(message);
        }
    }
}

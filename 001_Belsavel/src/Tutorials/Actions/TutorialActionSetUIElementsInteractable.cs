/*
 * Makes the named UI objects interactable during the action. At start it executes a
 * GameActionSetCanvasGroupProperties that sets interactable and ignoreParentGroups, and at end it
 * undoes that action.
 */
using Belsavel.Actions;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionSetUIElementsInteractable : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private GameActionSetCanvasGroupProperties _setCanvasGroupAction;

        public override void OnActionStarted()
        {

            _setCanvasGroupAction = new GameActionSetCanvasGroupProperties(_gameObjectInfo.GetObjectList());
            // Only these two properties are assigned here; alpha and blocksRaycasts are not set.
            _setCanvasGroupAction.interactable = true;
            // Ignoring parent groups lets these elements accept input even when an ancestor
            // CanvasGroup is non-interactable.
            _setCanvasGroupAction.ignoreParentGroups = true;
            _setCanvasGroupAction.Execute();
        }

        public override void OnActionEnded()
        {
            _setCanvasGroupAction.Undo();
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);

            base.LoadFromMessage(message);
        }
    }
}

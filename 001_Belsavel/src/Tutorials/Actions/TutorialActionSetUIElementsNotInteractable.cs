/*
 * Makes the named UI objects non-interactable for the action's duration through a
 * GameActionSetCanvasGroupProperties that is executed at start and undone at end.
 */
using Belsavel.Actions;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionSetUIElementsNotInteractable : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private GameActionSetCanvasGroupProperties _setCanvasGroupAction;

        public override void OnActionStarted()
        {

            _setCanvasGroupAction = new GameActionSetCanvasGroupProperties(_gameObjectInfo.GetObjectList());
            // ignoreParentGroups is not set here, because turning interactable off already holds
            // under any parent group; parents can only restrict further.
            _setCanvasGroupAction.interactable = false;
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

/*
 * Hides the named UI objects for the action's duration. At start it executes a
 * GameActionSetCanvasGroupProperties that makes them fully transparent, non-interactable,
 * non-blocking for raycasts and independent of parent groups. At end it undoes that same action
 * object.
 */
using Belsavel.Actions;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionHideUIElements : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private GameActionSetCanvasGroupProperties _setCanvasGroupAction;

        public override void OnActionStarted()
        {
            // OnActionEnded calls Undo on this field, so the start hook must run before the end
            // hook.
            _setCanvasGroupAction = new GameActionSetCanvasGroupProperties(_gameObjectInfo.GetObjectList());
            _setCanvasGroupAction.alpha = 0.0f;
            _setCanvasGroupAction.interactable = false;
            _setCanvasGroupAction.blocksRaycasts = false;
            // ignoreParentGroups stops an ancestor CanvasGroup from combining its own values with
            // these.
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

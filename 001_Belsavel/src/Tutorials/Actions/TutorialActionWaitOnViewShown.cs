/*
 * Polls until the views named in the message have finished showing. Each name is looked up with
 * GameObject.Find, and its ViewShowHideHelper must report the idle state. The start and end hooks
 * do nothing; all the work happens in the exit check.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionWaitOnViewShown : TutorialAction
    {
        private TutorialActionGameObjectInfoMessage _gameObjectInfoMessage;

        public override void OnActionStarted()
        {
        }

        public override void OnActionEnded()
        {
        }

        public override bool IsExitConditionMet()
        {
            // Every name must pass, and the first missing object or non-idle helper returns false.
            // For example, with names A and B where A is idle and B is still showing, the check
            // stays false until B goes idle.
            for(var i = 0; i < _gameObjectInfoMessage.names.Length; i++)
            {
                var gameObjectName = _gameObjectInfoMessage.names[i];
                // GameObject.Find returns only active objects, so an inactive view counts as not
                // yet shown.
                var gameObject = GameObject.Find(gameObjectName);
                if(gameObject == null)
                {
                    return false;
                }

                // An object without a helper is logged and ends the wait at once, and any later
                // names are not checked.
                var viewShowHideHelper = gameObject.GetComponent<ViewShowHideHelper>();
                if (viewShowHideHelper == null)
                {
                    Debug.LogError("Error, GameObject: " + gameObject.name + " does not have a ViewShowHideHelper component.");

                    return true;
                }
                else if (viewShowHideHelper.CurrentState != ViewShowHideHelper.ViewState.ViewStateIdle)
                {
                    return false;
                }
            }
            return true;
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfoMessage = message.gameObjectInfo;

            base.LoadFromMessage(message);
        }
    }
}

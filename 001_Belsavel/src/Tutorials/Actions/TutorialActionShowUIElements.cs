/*
 * Forces the named UI objects to be visible and usable during the action. Each non-null object has
 * its activeSelf recorded and is then activated, after which a canvas-group action sets full
 * alpha, interaction and raycast blocking while ignoring parent groups. The end hook restores each
 * recorded active state and then undoes the canvas-group action.
 */
using System.Collections.Generic;
using Belsavel.Actions;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionShowUIElements : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private GameActionSetCanvasGroupProperties _setCanvasGroupAction;
        private Dictionary<GameObject, bool> _gameObjectActivateStates;

        public override void OnActionStarted()
        {
            // The dictionary is recreated on each start, so states recorded in an earlier run are
            // not reused.
            _gameObjectActivateStates = new Dictionary<GameObject, bool>();

            var gameObjects = _gameObjectInfo.GetObjectList();
            foreach (var gameObject in gameObjects)
            {
                if (gameObject != null)
                {
                    // Add throws if the same object appears twice in the list.
                    _gameObjectActivateStates.Add(gameObject, gameObject.activeSelf);
                    gameObject.SetActive(true);
                }
            }

            _setCanvasGroupAction = new GameActionSetCanvasGroupProperties(gameObjects);
            _setCanvasGroupAction.alpha = 1.0f;
            _setCanvasGroupAction.interactable = true;
            _setCanvasGroupAction.blocksRaycasts = true;
            _setCanvasGroupAction.ignoreParentGroups = true;
            _setCanvasGroupAction.Execute();
        }

        public override void OnActionEnded()
        {
            var gameObjects = _gameObjectInfo.GetObjectList();
            foreach (var gameObject in gameObjects)
            {
                if (gameObject != null)
                {
                    // An object not recorded at start falls back to its current activeSelf, which
                    // leaves it unchanged; for example, an object the lookup returns only at end
                    // is not touched.
                    gameObject.SetActive(_gameObjectActivateStates.GetValueOrDefault(gameObject, gameObject.activeSelf));
                }
            }
            _setCanvasGroupAction.Undo();
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);

            base.LoadFromMessage(message);
        }
    }
}

/*
 * Whitelists the named scene objects and a resolved board cell in NONE_BUT_WHITE_LISTED mode, like
 * the plain whitelist step, but keeps no record of the earlier mode. OnActionEnded always sets the
 * filter to NORMAL and then removes the objects it added, so a different mode set before this step
 * is not brought back.
 */
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionSetWhiteListFilteredRaycasterRestoreToNormal : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private TutorialActionCellInfo _cellInfo;
        private List<GameObject> _gameObjects;
        private RaycastResultFilter _raycaster;

        public override void OnActionStarted()
        {
            _raycaster = RaycastResultFilter.Instance;
            // With no filter instance the step does nothing, and OnActionEnded then sees the null
            // field and skips its work too.
            if (_raycaster == null)
            {
                return;
            }
            
            _raycaster.filterMode = RaycastResultFilter.FilterMode.NONE_BUT_WHITE_LISTED;

            // Copied into a new list so the cell's object can be appended without changing the
            // array cached in the game object info.
            _gameObjects = new List<GameObject>(_gameObjectInfo.GetObjectList());
            var cell = _cellInfo.GetCell();
            if (cell != null)
            {
                _gameObjects.Add(cell.gameObject);
            }

            for (int i = 0; i < _gameObjects.Count; i++)
            {
                var gameObject = _gameObjects[i];
                _raycaster.AddToWhiteList(gameObject);                
            }
        }
        
        public override void OnActionEnded()
        {
            if (_raycaster != null)
            {
                _raycaster.filterMode = RaycastResultFilter.FilterMode.NORMAL;
                
                for (int i = 0; i < _gameObjects.Count; i++)
                {
                    var gameObject = _gameObjects[i];
                    _raycaster.RemoveFromWhiteList(gameObject);                
                }
            }
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);
            _cellInfo = new TutorialActionCellInfo(message);
            
            base.LoadFromMessage(message);
        }
    }
}

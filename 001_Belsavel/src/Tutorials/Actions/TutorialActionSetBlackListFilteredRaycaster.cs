/*
 * Blacklists the named scene objects and a resolved board cell in the shared raycast result filter
 * for the length of the step. OnActionStarted saves the filter's mode, switches it to
 * ALL_BUT_BLACK_LISTED and adds each object. OnActionEnded restores the saved mode and removes the
 * same objects.
 */
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionSetBlackListFilteredRaycaster : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private TutorialActionCellInfo _cellInfo;
        private List<GameObject> _gameObjects;
        private RaycastResultFilter _raycaster;
        private RaycastResultFilter.FilterMode _previousFilterMode;

        public override void OnActionStarted()
        {
            _raycaster = RaycastResultFilter.Instance;

            // With no filter instance the step does nothing, and OnActionEnded then sees the null
            // field and does nothing either.
            if (_raycaster == null)
            {
                return;
            }

            _previousFilterMode = _raycaster.filterMode;
            _raycaster.filterMode = RaycastResultFilter.FilterMode.ALL_BUT_BLACK_LISTED;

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
                _raycaster.AddToBlackList(gameObject);
            }
        }
        
        public override void OnActionEnded()
        {
            // The list built at start is what gets removed, so exactly the objects that were added
            // come off the blacklist.
            if (_raycaster != null)
            {
                _raycaster.filterMode = _previousFilterMode;
                
                for (int i = 0; i < _gameObjects.Count; i++)
                {
                    var gameObject = _gameObjects[i];
                    _raycaster.RemoveFromBlackList(gameObject);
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

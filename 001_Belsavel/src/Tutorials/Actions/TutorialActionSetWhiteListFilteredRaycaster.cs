/*
 * Puts the raycast result filter into NONE_BUT_WHITE_LISTED mode for the step and whitelists the
 * named scene objects plus a resolved board cell. The filter's prior mode is saved at start and
 * restored at end, together with removing exactly the objects that were added. The filter
 * therefore returns to whatever mode it had before, not to a fixed one.
 */
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionSetWhiteListFilteredRaycaster : TutorialAction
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
                _raycaster.filterMode = _previousFilterMode;
                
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

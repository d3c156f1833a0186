/*
 * Moves the named scene objects and their children onto one layer for the step and puts them back
 * at the end. Only the first layer name in the message is used, and the map records each object's
 * own layer before it changes.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Utils;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionSetGameObjectsLayer : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private Dictionary<GameObject, int> _previousLayerMap;

        public override void OnActionStarted()
        {
            _previousLayerMap = new Dictionary<GameObject, int>();

            string layerName = _gameObjectInfo.layerNames.GetFirst();
            // A null or empty name changes nothing and leaves the map empty, so OnActionEnded
            // restores nothing.
            if(string.IsNullOrEmpty(layerName))
            {
                return;
            }

            foreach (GameObject go in _gameObjectInfo.GetObjectList())
            {
                if(go == null)
                {
                    continue;
                }

                // Add needs each object once; the same object resolved twice would throw here.
                _previousLayerMap.Add(go, go.layer);

                int layer = LayerMask.NameToLayer(layerName);
                go.SetLayerRecursively(layer);
            }
        }
        
        public override void OnActionEnded()
        {
            foreach (GameObject go in _previousLayerMap.Keys)
            {
                if(go == null)
                {
                    continue;
                }

                // Only the root's layer was saved, so this sets every child to the root's former
                // layer.
                int originalLayer = _previousLayerMap[go];
                go.SetLayerRecursively(originalLayer);
            }
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);
            base.LoadFromMessage(message);
        }    
    }
}

/*
 * Attaches a spotlight prefab to each scene object named in the message and tracks those loads
 * until they finish. OnActionStarted requests one prefab instance per resolved object through
 * PrefabLoader. Each completion callback registers any ISpotlightObject with the spotlight
 * manager, applies the transform from the message's position info, and counts the load down. The
 * step reports itself loaded and ready to exit once that count reaches zero, and OnActionEnded
 * unregisters and destroys the spotlights it recorded.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Spotlight;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionAddSpotlightPrefab : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private TutorialActionPositionInfo _positionInfo;
        private string _spotlightPrefabName;
        /// <summary>
        /// Starts at -1 so IsFinishedLoading is false until OnActionStarted runs. With three
        /// objects it goes 0, then 3, then back to 0 as the three callbacks return; with no objects
        /// it is 0 at once.
        /// </summary>
        private int _spotlightsLoadingCount = -1;
        private List<GameObject> _spotlightObjects;
        
        public override void OnActionStarted()
        {
            GameObject[] gameObjects = _gameObjectInfo.GetObjectList();
            _spotlightsLoadingCount = 0;
            _spotlightObjects = new List<GameObject>();
            for (int i = 0; i < gameObjects.Length; i++)
            {
                GameObject go = gameObjects[i];
                // Counted before the load is requested, so a callback that runs straight away
                // still balances its own request.
                _spotlightsLoadingCount++;
                PrefabLoader.InstantiateOnObject(go, _spotlightPrefabName, delegate(GameObject spotlightObject)
                {
                    ISpotlightObject spotlight = spotlightObject.GetComponent<ISpotlightObject>();
                    if (spotlight != null)
                    {
                        SpotlightManagerFactory.GetManager().AddSpotlight(spotlight);
                        // Only objects with a spotlight component are recorded, so only those are
                        // removed and destroyed in OnActionEnded.
                        _spotlightObjects.Add(spotlightObject);
                    }

                    IConfigurable<TransformData> transformConfigurable = spotlightObject.GetComponent<IConfigurable<TransformData>>();
                    if (transformConfigurable != null)
                    {
                        transformConfigurable.Configure(_positionInfo.MakeTransformData());
                    }
                    _spotlightsLoadingCount--;
                });
            }
        }

        public override void OnActionEnded()
        {
            for (int i = 0; i < _spotlightObjects.Count; i++)
            {
                GameObject gameObject = _spotlightObjects[i];
                ISpotlightObject spotlight = gameObject.GetComponent<ISpotlightObject>();
                SpotlightManagerFactory.GetManager().RemoveSpotlight(spotlight);
                Object.DestroyObject(gameObject);
            }
            _spotlightObjects.Clear();
        }
        
        public override bool IsExitConditionMet()
        {
            return IsFinishedLoading();
        }

        public override bool IsFinishedLoading()
        {
            return _spotlightsLoadingCount == 0;
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);
            _spotlightPrefabName = message.dialogInfo.prefabName;
            _positionInfo = new TutorialActionPositionInfo(message);
            
            base.LoadFromMessage(message);
        }
    }
}

/*
 * Hides the named scene objects for the length of the step, deactivating them at start and
 * reactivating them at end. Null entries, including objects destroyed in the meantime, are
 * skipped.
 */
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionDisableGameObjects : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;

        public override void OnActionStarted()
        {
            foreach (GameObject go in _gameObjectInfo.GetObjectList())
            {
                if(go == null)
                {
                    continue;
                }
                
                go.SetActive(false);
            }
        }
        
        public override void OnActionEnded()
        {
            // GetObjectList returns the array cached at start instead of searching again, so the
            // same objects are reactivated even though they are now inactive.
            foreach (GameObject go in _gameObjectInfo.GetObjectList())
            {
                if(go == null)
                {
                    continue;
                }
                
                go.SetActive(true);
            }
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);
            base.LoadFromMessage(message);
        }    
    }
}

/*
 * Pools one instance of each prefab named in the message when the step starts. The names are
 * passed as written rather than resolved to scene objects, and the step neither waits for the
 * pooling nor undoes it at end.
 */
using Belsavel.Core;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionPreloadPrefabs : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        
        public override void OnActionStarted()
        {
            foreach (string name in _gameObjectInfo.objectNames)
            {
                PrefabPooler.PoolPrefab(name, 1);
            }
        }

        public override void OnActionEnded()
        {
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);

            base.LoadFromMessage(message);
        }
    }
}

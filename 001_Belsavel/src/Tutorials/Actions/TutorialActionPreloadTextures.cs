/*
 * Asks TexturePreloader to preload each texture named in the message when the step starts. The
 * names go straight from objectNames without any scene lookup; the step does not override
 * IsFinishedLoading, so it reports loaded at once and undoes nothing at end.
 */
using Belsavel.Core;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionPreloadTextures : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
    
        public override void OnActionStarted()
        {
            string[] names = _gameObjectInfo.objectNames;
            foreach (string name in names)
            {
                TexturePreloader.PreloadTexture(name);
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

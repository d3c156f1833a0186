using UnityEngine;

namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// Covers a scene reload: ShowLoadingScene puts the loading scene over the current one, and
    /// FinishLoading loads the wanted scene in place of both.
    /// </summary>
    public class SceneLoader : Singleton<SceneLoader>
    {
        /// <summary>
        /// The scene shown while loading; none is shown when it is empty or not in the build.
        /// </summary>
        public string loadingScene;

        public void ShowLoadingScene()
        {
            if (!string.IsNullOrEmpty(loadingScene) && Application.CanStreamedLevelBeLoaded(loadingScene))
            {
                SceneManagerUtils.LoadSceneAdditive(loadingScene);
            }
        }

        public void FinishLoading(string scenePath)
        {
            SceneManagerUtils.LoadScene(scenePath);
        }
    }
}

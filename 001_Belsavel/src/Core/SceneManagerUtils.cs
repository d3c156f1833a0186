using UnityEngine.SceneManagement;

namespace Belsavel.Core
{
    /// <summary>
    /// Scene loading by name, in one place.
    /// </summary>
    public static class SceneManagerUtils
    {
        /// <summary>
        /// Replaces every loaded scene with the named one.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
        }

        /// <summary>
        /// Loads the named scene beside the ones already loaded.
        /// </summary>
        public static void LoadSceneAdditive(string sceneName)
        {
            SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
        }

        /// <summary>
        /// The path of the active scene.
        /// </summary>
        public static string LoadedScenePath()
        {
            return SceneManager.GetActiveScene().path;
        }
    }
}

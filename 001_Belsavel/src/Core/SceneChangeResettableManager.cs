using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// Tells every registered object when a new scene has loaded, so it can drop state bound to the
    /// old one. Initialize keeps the manager alive across the scene loads it reports.
    /// </summary>
    public class SceneChangeResettableManager : Singleton<SceneChangeResettableManager>
    {
        private static List<ISceneChangeResettable> _resettables = new List<ISceneChangeResettable>();

        public static void Register(ISceneChangeResettable resettable)
        {
            if (!_resettables.Contains(resettable))
            {
                _resettables.Add(resettable);
            }
        }

        public static void Unregister(ISceneChangeResettable resettable)
        {
            _resettables.Remove(resettable);
        }

        public void Initialize()
        {
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// Resets a copy of the list, so an object may unregister while it resets.
        /// </summary>
        void OnLevelWasLoaded(int level)
        {
            foreach (ISceneChangeResettable resettable in _resettables.ToArray())
            {
                resettable.ResetOnSceneChange();
            }
        }
    }
}

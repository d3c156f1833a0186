using UnityEngine;

namespace Belsavel.Spotlight
{
    /// <summary>
    /// this class exists solely configure the spotlight manager before any other scripts in the game try to adds spotlights
    /// the implementation associates the spotlight manager with the spotlight manager factory
    /// </summary>

    public class SpotlightManagerConfiguration : MonoBehaviour
    {
        [SerializeField]
        private SpotlightManagerConfig _configuration;

        /// <summary>
        /// Runs in Awake so the factory has a manager before other scripts add spotlights. If the
        /// camera or canvas is missing, no manager is set and GetManager will throw.
        /// </summary>
        private void Awake()
        {
            if (_configuration.SpotlightCamera == null)
            {
                return;
            }

            if (_configuration.SpotlightUICanvas == null)
            {
                return;
            }

            SpotlightManager spotlightManager = new SpotlightManager();
            spotlightManager.Configure(_configuration);

            SpotlightManagerFactory.SetManager(spotlightManager);
        }
    }
}

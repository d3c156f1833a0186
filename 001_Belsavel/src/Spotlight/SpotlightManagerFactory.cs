/*
 * Holds one process-wide ISpotlightManager. SetManager stores it, replacing any earlier one, and
 * GetManager throws until a non-null manager has been set.
 */
using System;

namespace Belsavel.Spotlight
{
    public static class SpotlightManagerFactory
    {
        static SpotlightManagerFactory()
        {
        }

        public static void SetManager(ISpotlightManager tutorialSpotlightManager)
        {
            _spotlightManager = tutorialSpotlightManager;
        }

        public static ISpotlightManager GetManager()
        {
            if (_spotlightManager == null)
            {
                throw new Exception("Manager not set for SpotlightManagerFactory. Please make sure to call SetManager on initialization.");
            }

            return _spotlightManager;
        }

        private static ISpotlightManager _spotlightManager;
    }
}

/*
 * Holds one shared world event manager and creates the default WorldEventManager on first request.
 * SetWorldEventManager swaps in another implementation, and setting null makes the next request
 * create a fresh default.
 */
namespace Belsavel.WorldEvent
{
    public static class WorldEventManagerFactory
    {
        private static IWorldEventManager _worldEventManagerInstance;

        public static IWorldEventManager GetWorldEventManager()
        {
            if (_worldEventManagerInstance == null)
            {
                _worldEventManagerInstance = new WorldEventManager();
            }
            return _worldEventManagerInstance;
        }

        public static void SetWorldEventManager(IWorldEventManager worldEventManager)
        {
            _worldEventManagerInstance = worldEventManager;
        }
    }
}

using Belsavel.WorldEvent;

namespace Belsavel.Game.WorldEvent
{
    /// <summary>
    /// Lazily creates one shared game manager; SetAppWorldEventManager replaces it, so it can be
    /// the same one the shared factory hands out.
    /// </summary>
    public static class AppWorldEventManagerFactory
    {
        private static IAppWorldEventManager _appWorldEventManagerInstance;

        public static IAppWorldEventManager GetAppWorldEventManager()
        {
            if (_appWorldEventManagerInstance == null)
            {
                _appWorldEventManagerInstance = new AppWorldEventManager();
            }
            return _appWorldEventManagerInstance;
        }

        public static void SetAppWorldEventManager(IAppWorldEventManager appWorldEventManager)
        {
            // Each game context load makes a manager: the one it replaces stops counting the event's items.
            WorldEventManager replaced = _appWorldEventManagerInstance as WorldEventManager;
            if (replaced != null)
            {
                replaced.DetachFromEvents();
            }
            _appWorldEventManagerInstance = appWorldEventManager;
        }
    }
}

namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// Holds the loader that the app sets up and shared init runs; GetGameContextModelLoader
    /// gives the core loader when the app has set none.
    /// </summary>
    public static class GameContextModelLoaderFactory
    {
        private static IGameContextModelLoader _gameContextModelLoader;

        public static void SetGameContextModelLoader(IGameContextModelLoader gameContextModelLoader)
        {
            _gameContextModelLoader = gameContextModelLoader;
        }

        public static IGameContextModelLoader GetGameContextModelLoader()
        {
            if (_gameContextModelLoader == null)
            {
                _gameContextModelLoader = new GameContextModelLoaderCore();
            }
            return _gameContextModelLoader;
        }
    }
}

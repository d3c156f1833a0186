using System;
using System.Collections.Generic;
using Belsavel.Core.AppConstants;
using Belsavel.DisplayNotice;

namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// Registers the models every game shares: the user, the shared constants, the versions, the
    /// content packages and the notices. An app loader runs it first and adds its own models.
    /// </summary>
    public class GameContextModelLoaderCore : IGameContextModelLoader
    {
        private List<IDisposable> _loadedModels = new List<IDisposable>();

        /// <summary>
        /// The system data version lives in the context message itself, so it is never cached
        /// apart from it.
        /// </summary>
        public void LoadModels(GameContextController gameContextController)
        {
            GameContextModel<IUserInfoMessage, UserInfo>.Instance.InitGameContextModel(gameContextController, "UserInfo", CacheDataType.User);
            _loadedModels.Add(GameContextModel<IUserInfoMessage, UserInfo>.Instance);

            GameContextModel<ISharedConstants, SharedConstants>.Instance.InitGameContextModel(gameContextController, "AppConstants", CacheDataType.System);
            _loadedModels.Add(GameContextModel<ISharedConstants, SharedConstants>.Instance);

            GameContextModel<string, SystemDataVersion>.Instance.InitGameContextModel(gameContextController, "SystemDataVersion", CacheDataType.None);
            _loadedModels.Add(GameContextModel<string, SystemDataVersion>.Instance);

            GameContextModel<AppVersionsMessage, AppVersions>.Instance.InitGameContextModel(gameContextController, "AppVersions", CacheDataType.System, true);
            _loadedModels.Add(GameContextModel<AppVersionsMessage, AppVersions>.Instance);

            GameContextModel<ContentPackagesMessage, ContentPackages>.Instance.InitGameContextModel(gameContextController, "ContentPackages", CacheDataType.System, true);
            _loadedModels.Add(GameContextModel<ContentPackagesMessage, ContentPackages>.Instance);

            GameContextModel<DisplayNoticesMessage, DisplayNotices>.Instance.InitGameContextModel(gameContextController, "DisplayNotices", CacheDataType.User, true);
            _loadedModels.Add(GameContextModel<DisplayNoticesMessage, DisplayNotices>.Instance);
        }

        public void CleanUpModels()
        {
            foreach (IDisposable model in _loadedModels)
            {
                model.Dispose();
            }
            _loadedModels.Clear();
        }
    }
}

using System;
using System.IO;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using UnityEngine;

namespace Belsavel.Tests
{
    /// <summary>
    /// The game's data as the server sends it, loaded through the game's own start path. A test names
    /// its models by the keys AppGameContextModelLoader registers them under:
    ///   GameData.Load(("UserInfo", GameData.User(1, 5)), ("Quests", quests));
    /// Load starts a fresh engine holding the boot scene's controllers, has the app's loader register its
    /// models as AppInit and SharedInit do, and loads the reply as the bootstrap resource through
    /// GameContextController.TryToBootstrap (the offline cache earlier tests left is not read). The models
    /// are then reached through their Instance; the change events the game queues through
    /// GameData.ChangeEvents.
    /// </summary>
    public static class GameData
    {
        public const string kSystemDataVersion = "1";
        const string kBootstrapResource = "android_gamedata_bootstrap_en.bytes";

        public static ChangeEventController ChangeEvents { get; private set; }

        /// <summary>
        /// A successful reply holding the game context and one SelfDescribingProtobufMessage per model.
        /// </summary>
        public static ResponseMessage Response(uint changeEventVersion, params (string Key, ProtobufMessage Model)[] models)
        {
            var gameContext = new GameContextMessage();
            gameContext.SystemDataVersion = kSystemDataVersion;
            gameContext.ChangeEventVersion = changeEventVersion;
            var response = new ResponseMessage();
            response.callResult = new CallResultMessage();
            response.gameContext = gameContext.Serialize();
            response.modelKeys = models.Select(model => model.Key).ToArray();
            response.modelValues = models.Select(model => new SelfDescribingProtobufMessage(model.Model).Serialize()).ToArray();
            return response;
        }

        public static GameContextController Load(params (string Key, ProtobufMessage Model)[] models)
        {
            return Load(Response(1, models));
        }

        public static GameContextController Load(ResponseMessage response)
        {
            // The last start's models go as they go when its boot scene is destroyed (SharedInit.OnDestroy).
            GameContextModelLoaderFactory.GetGameContextModelLoader().CleanUpModels();
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            // A view that failed to show (no prefab parts) never unsubscribes from the storage's static event.
            BoardStorageManager.OnStorageChanged = new S8Event();

            // The boot scene's controllers, wired as the scene wires them before they wake.
            var root = new GameObject("LoginScene");
            root.SetActive(false);
            var gameContext = root.AddComponent<GameContextController>();
            ChangeEvents = root.AddComponent<ChangeEventController>();
            ChangeEvents.gameContext = gameContext;
            root.AddComponent<LoginController>();
            root.AddComponent<AppOrderFactoryInitalizer>();
            root.SetActive(true);

            Quests.QuestManager.Instance.Initialize();
            GameContextModelLoaderFactory.SetGameContextModelLoader(new AppGameContextModelLoader());
            GameContextModelLoaderFactory.GetGameContextModelLoader().LoadModels(gameContext);
            gameContext.Init();

            string resourcesFolder = EngineResources.Folder;
            EngineResources.Folder = Path.Combine(Path.GetTempPath(), "belsavel-gamedata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(EngineResources.Folder);
            try
            {
                File.WriteAllBytes(Path.Combine(EngineResources.Folder, kBootstrapResource), response.Serialize());
                if (!gameContext.TryToBootstrap())
                {
                    throw new InvalidOperationException("The game did not load the game data");
                }
            }
            finally
            {
                Directory.Delete(EngineResources.Folder, true);
                EngineResources.Folder = resourcesFolder;
            }
            return gameContext;
        }

        /// <summary>
        /// The user as the "UserInfo" key holds it.
        /// </summary>
        public static AppUserInfoMessage User(int id, int level)
        {
            var user = new AppUserInfoMessage();
            user._baseUserInfoMessage = new UserInfoMessage();
            user._baseUserInfoMessage.id = id;
            user._baseUserInfoMessage.level = level;
            user.userGlobalCityHallInfo = new UserGlobalCityHallInfoMessage();
            return user;
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Belsavel.CellBoard;
using Belsavel.CellBoard.NPCs;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// Does the Unity player's part and no more: registers the scenes and prefabs that the game loads by name or path
    /// (factories making GameObjects with the game's own components, their inspector fields set; no scenes or art),
    /// starts the game server stand-in, points the game at it through PlayerPrefs "appconfig", loads LoginScene and
    /// runs the player loop frame by frame.
    /// </summary>
    public class Player : IDisposable
    {
        public const string kLoginScene = "LoginScene";
        public const string kGameScene = "GameScene";
        public const string kPreLoginInit = "Prefabs/Initialization/Managers/PreLoginInit";
        public const string kPostLoginInit = "Prefabs/Initialization/Managers/PostLoginInit";
        public const string kCell = "Prefabs/Board/Cell";
        public const string kMovableCell = "Prefabs/Board/MovableCell";
        public const string kContentResource = "android_gamedata_bootstrap_en";
        public const string kDeviceIdentifier = "player";

        /// <summary>
        /// Game time per frame; the loop sleeps kFrameSleep milliseconds between frames.
        /// </summary>
        const float kFrameSeconds = 0.1f;
        const int kFrameSleep = 10;

        readonly string _dataFolder;

        public Player(string dataFolder)
        {
            _dataFolder = dataFolder;
        }

        public GameServer.GameServer Server { get; private set; }
        public bool AdvancedToGame { get; private set; }
        public bool GameSceneLoaded { get; private set; }
        public int Frames { get; private set; }

        /// <summary>
        /// Runs until the game scene is loaded and the login's change events are sent and answered, or for
        /// maxFrames frames; true if the game scene was reached.
        /// </summary>
        public bool Run(int maxFrames)
        {
            EngineLoop.Reset();
            EngineLoop.DataFolder = Path.Combine(_dataFolder, "player");

            var appConfigFields = new AppConfigFieldsMessage();
            appConfigFields.environment = BuildEnvironment.Localhost;
            appConfigFields.customConnectUrl = "127.0.0.1";
            appConfigFields.customDeviceIdentifier = kDeviceIdentifier;
            appConfigFields.SaveToPlayerPrefs();

            Server = new GameServer.GameServer(new Uri(AppConfig.Instance.ApiConnectUrl).Port,
                Path.Combine(EngineResources.Folder, kContentResource + ".bytes"), Path.Combine(_dataFolder, "server"));
            Server.Start();

            RegisterScenesAndPrefabs();
            SharedInit.OnAdvancedToGame += HandleAdvancedToGame;
            SceneManager.sceneLoaded += HandleSceneLoaded;
            Console.WriteLine("player: loading " + kLoginScene);
            SceneManager.LoadScene(kLoginScene);

            for (Frames = 0; Frames < maxFrames && !Done(); Frames++)
            {
                EngineLoop.RunFrame(kFrameSeconds);
                Thread.Sleep(kFrameSleep);
            }
            Console.WriteLine(string.Format("player: {0} after {1} frames", GameSceneLoaded ? "in the game" : "the game was not reached", Frames));
            return GameSceneLoaded;
        }

        /// <summary>
        /// The game scene is loaded and the change events queued since the login are sent and answered.
        /// </summary>
        bool Done()
        {
            if (!GameSceneLoaded || !Server.ReceivedChangeEvents.OfType<LoginSuccessChangeEventMessage>().Any())
            {
                return false;
            }
            ChangeEventController changeEvents = ChangeEventController.Instance;
            return changeEvents.ChangeEvents.IsEmpty && changeEvents.PendingChangeEvents.IsEmpty;
        }

        void HandleAdvancedToGame()
        {
            AdvancedToGame = true;
        }

        void HandleSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            Console.WriteLine("player: scene " + scene.name + " loaded");
            GameSceneLoaded |= scene.name == kGameScene;
        }

        /// <summary>
        /// The boot scene holds one object kept across scene loads with the start's components; the managers
        /// prefabs hold the components that InitializableObjectManager initializes before and after login. The
        /// content and asset manifests are files in the Resources folder.
        /// </summary>
        static void RegisterScenesAndPrefabs()
        {
            EngineScenes.Register(kLoginScene, () =>
            {
                var root = new GameObject("Init");
                root.AddComponent<DontDestroyOnLoad>();
                root.AddComponent<AppInit>();
                root.AddComponent<SharedInit>().postLoginScene = kGameScene;
                root.AddComponent<StormAPI>();
                var gameContext = root.AddComponent<GameContextController>();
                root.AddComponent<ChangeEventController>().gameContext = gameContext;
                root.AddComponent<LoginController>();
                root.AddComponent<ConnectionErrorHandler>();
            });
            EngineScenes.Register(kGameScene, () =>
            {
                var camera = new GameObject("Main Camera");
                camera.tag = "MainCamera";
                camera.AddComponent<Camera>();
                new GameObject(ViewManagerRegistry.MainViewManagerName).AddComponent<ViewManager>();
                var board = new GameObject("Board").AddComponent<AppBoardManager>();
                SetField(board, "_movablePrefab", Resources.Load<GameObject>(kMovableCell));
                SetField(board, "_nonMovablePrefab", Resources.Load<GameObject>(kCell));
                SetField(board, "_roadPrefab", Resources.Load<GameObject>(kCell));
                SetField(board, "_bridgePrefab", Resources.Load<GameObject>(kCell));
            });
            // The board's cell wrappers: the cell with its collider, and the item child that holds the item's art.
            EngineResources.RegisterPrefab(kCell, () => CellWrapper("Cell", false));
            EngineResources.RegisterPrefab(kMovableCell, () => CellWrapper("MovableCell", true));
            EngineResources.RegisterPrefab(kPreLoginInit, () =>
            {
                var managers = new GameObject("PreLoginInit");
                // Every asset is in Resources: the manifests are not downloaded again when the system data changes.
                managers.AddComponent<AssetManager>().disableOnGameContextUpdated = true;
                return managers;
            });
            EngineResources.RegisterPrefab(kPostLoginInit, () =>
            {
                var managers = new GameObject("PostLoginInit");
                managers.AddComponent<AppRewardFactory>();
                return managers;
            });
        }

        /// <summary>
        /// A movable cell also turns.
        /// </summary>
        static GameObject CellWrapper(string name, bool movable)
        {
            var cell = new GameObject(name);
            cell.AddComponent<BoxCollider>();
            // Serialized arrays are never null: a cell that is not a road has no waypoints of its own.
            cell.AddComponent<AppCell>().waypoints = new NPCWaypoint[0];
            if (movable)
            {
                cell.AddComponent<RotatableCell>();
            }
            var item = new GameObject("Item");
            item.transform.SetParent(cell.transform, false);
            item.AddComponent<AppCellItem>();
            return cell;
        }

        /// <summary>
        /// Sets an inspector field, as the scene file does.
        /// </summary>
        static void SetField(object component, string name, object value)
        {
            component.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(component, value);
        }

        /// <summary>
        /// Quits the game as a player does when it is closed, then stops the server.
        /// </summary>
        public void Dispose()
        {
            SharedInit.OnAdvancedToGame -= HandleAdvancedToGame;
            SceneManager.sceneLoaded -= HandleSceneLoaded;
            Application.Quit();
            if (Server != null)
            {
                Server.Dispose();
            }
        }
    }
}

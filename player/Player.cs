using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Initialization;

namespace Belsavel.Player
{
    /// <summary>
    /// Does the Unity player's part and no more: registers the build's scenes and prefabs (Scenes), starts the game
    /// server stand-in, points the game at it through PlayerPrefs "appconfig", loads LoginScene and runs the player
    /// loop frame by frame.
    /// </summary>
    public class Player : IDisposable
    {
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

            Scenes.Register();
            SharedInit.OnAdvancedToGame += HandleAdvancedToGame;
            SceneManager.sceneLoaded += HandleSceneLoaded;
            Console.WriteLine("player: loading " + Scenes.kLoginScene);
            SceneManager.LoadScene(Scenes.kLoginScene);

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
            GameSceneLoaded |= scene.name == Scenes.kGameScene;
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

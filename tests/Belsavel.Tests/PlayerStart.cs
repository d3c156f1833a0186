using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// The player's own start, in-process: Player.Run logs in to the server stand-in with the content it ships (or the
    /// test's, made from it), loads GameScene and presents the HUD; then the test does the host's part.
    ///   PlayerStart.Run(player => { Views.Click(...); ... Assert.Contains(player.Server.ReceivedChangeEvents, ...); });
    ///   PlayerStart.Run(play, content => content.Set("Quests", quests));
    /// </summary>
    public static class PlayerStart
    {
        public static void Run(Action<Player.Player> play, Action<TestContent> content = null)
        {
            string folder = Path.Combine(Path.GetTempPath(), "belsavel-start-" + Guid.NewGuid().ToString("N"));
            string resources = EngineResources.Folder;
            try
            {
                if (content != null)
                {
                    // The test's content: the Resources folder copied, its content file changed.
                    EngineResources.Folder = Path.Combine(folder, "Resources");
                    CopyFolder(resources, EngineResources.Folder);
                    string path = Path.Combine(EngineResources.Folder, Player.Player.kContentResource + ".bytes");
                    var file = new TestContent(ProtobufMessage.Deserialize<ResponseMessage>(File.ReadAllBytes(path)));
                    content(file);
                    File.WriteAllBytes(path, file.Response.Serialize());
                }
                using (var player = new Player.Player(folder))
                {
                    Assert.True(player.Run(1500), "the game scene was not reached");
                    play(player);
                    // The HUD, dismissed, lets go of the game's static events before the next test.
                    HUDView hud = ViewManagerRegistry.MainViewManager == null ? null : ViewManagerRegistry.MainViewManager.GetComponentInChildren<HUDView>();
                    if (hud != null)
                    {
                        hud.GetComponent<Popup>().Hide();
                    }
                    EngineLoop.RunFrames(10, 0.1f);
                }
                // FailureTracker counts the loads that failed (the art is not built) and reports once a process, with no
                // call to undo it: the process's other tests start from none.
                typeof(FailureTracker).GetField("_prefabLoaderFailIsUntracked", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
                typeof(FailureTracker).GetField("_numPrefabLoaderErrors", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
                // The order manager sends a blocking request at most once in 5 s of the wall clock, counted across starts: the
                // next test's start may send its own at once.
                typeof(AppOrderManager).GetNestedType("OrderManagerApiRequestObserver", BindingFlags.NonPublic)
                    .GetField("_lastRequest", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0L);
            }
            finally
            {
                EngineResources.Folder = resources;
                // The game saves its offline cache on a thread of its own, which may still be writing there.
                for (int attempt = 0; Directory.Exists(folder); attempt++)
                {
                    try
                    {
                        Directory.Delete(folder, true);
                    }
                    catch (IOException) when (attempt < 10)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
        }

        /// <summary>
        /// A button of a shown view pressed, by its name, as the host presses it (Views.Click), and the frames run.
        /// </summary>
        public static void Press(Component view, string button)
        {
            Views.Click(view.transform.Find(button).GetComponent<Button>());
            EngineLoop.RunFrames(10, 0.1f);
        }

        /// <summary>
        /// The text of a view's label, its child of that name.
        /// </summary>
        public static string Text(Component view, string label)
        {
            return view.transform.Find(label).GetComponent<FontController>().text;
        }

        /// <summary>
        /// The exceptions the game logged while the step ran (with the frames it runs), and the messages of the type
        /// given.
        /// </summary>
        public static string[] Exceptions(Action step, LogType logged = LogType.Exception)
        {
            var exceptions = new System.Collections.Generic.List<string>();
            Application.LogCallback log = (text, stackTrace, type) =>
            {
                if (type == LogType.Exception || type == logged)
                {
                    exceptions.Add(text + stackTrace);
                }
            };
            Application.logMessageReceived += log;
            try
            {
                step();
            }
            finally
            {
                Application.logMessageReceived -= log;
            }
            return exceptions.ToArray();
        }

        static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (string sub in Directory.GetDirectories(from))
            {
                CopyFolder(sub, Path.Combine(to, Path.GetFileName(sub)));
            }
        }
    }

    /// <summary>
    /// The content file a test starts with: its models by the keys AppGameContextModelLoader registers them under.
    /// </summary>
    public sealed class TestContent
    {
        public readonly ResponseMessage Response;

        public TestContent(ResponseMessage response)
        {
            Response = response;
        }

        public T Get<T>(string key) where T : class
        {
            int i = Array.IndexOf(Response.modelKeys, key);
            return i < 0 ? null : (T)(object)ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(Response.modelValues[i]).GetContainedMessage();
        }

        /// <summary>
        /// Adds or replaces the model under key.
        /// </summary>
        public void Set(string key, ProtobufMessage model)
        {
            byte[] value = new SelfDescribingProtobufMessage(model).Serialize();
            int i = Array.IndexOf(Response.modelKeys, key);
            if (i < 0)
            {
                Response.modelKeys = Response.modelKeys.Concat(new[] { key }).ToArray();
                Response.modelValues = Response.modelValues.Concat(new[] { value }).ToArray();
            }
            else
            {
                Response.modelValues[i] = value;
            }
        }
    }
}

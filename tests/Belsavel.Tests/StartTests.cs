using System;
using System.IO;
using Belsavel.Core.ChangeEvents;
using Xunit;

namespace Belsavel.Tests
{
    [Collection("Unity engine")]
    public class StartTests
    {
        [Fact]
        public void TheGameLogsInAdvancesToTheGameSceneAndSendsTheLoginChangeEvents()
        {
            string folder = Path.Combine(Path.GetTempPath(), "belsavel-start-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (var player = new Player.Player(folder))
                {
                    player.Run(1500);
                    Assert.True(player.AdvancedToGame);
                    Assert.Contains(player.Server.ReceivedChangeEvents, e => e is LoginSuccessChangeEventMessage);
                }
            }
            finally
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}

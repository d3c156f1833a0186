using System.Linq;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.GlobalCraftQueue;
using Belsavel.InputHandling;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Settings, device and core jobs (76-84), the code no city screen reaches (85-88) and the debug
    /// tools (D1-D7) of notes/JOBS.md.
    /// </summary>
    [Collection("Unity engine")]
    public class JobsCoreTests
    {
        // The performance run's test data: a large-data run logs in under the large data's account
        // (on Android its asid, adid and advertising id); a refused login starts no tests.
        [Fact]
        public void PerformanceTestDataLogsInAsTheLargeDataAccountAndARefusalRunsNoTests()
        {
            GameData.Load(("UserInfo", GameData.User(42, 5)));
            var tracker = new GameObject("PerformanceTracker").AddComponent<PerformanceTracking.PerformanceTracker>();
            var refused = new ResponseMessage { callResult = new CallResultMessage { errorMessage = new ErrorMessage("Server busy", 503) } };
            using (var server = new GameServer(request => refused))
            {
                new AppPerformanceTestsRunner(TestDataMode.LargeDataRegBoard).RequestTestData();
                GameServer.RunFramesUntil(() => server.Requests.Count > 0);
                EngineLoop.RunFrames(100, 0.25f);

                var login = Assert.IsType<LoginMessage>(Assert.Single(server.Requests));
                Assert.Equal(new[] { "__performanceTestLargeDataIdentifier__", "__performanceTestLargeDataIdentifier__", "__performanceTestLargeDataIdentifier__" },
                             new[] { login.asid, login.adid, login.advertisingId });
                Assert.False(tracker.FPSServerTracker.IsFPSTrackingEnabled);
            }
        }
    }
}

using System.Reflection;
using Belsavel.JalneLio;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Job 84: telemetry. S8Logger hands each log to the native JalneLio plugin with a track id it
    /// builds itself; the plugin is absent here, so the id is read where the logger keeps it for
    /// that call.
    /// </summary>
    [Collection("Unity engine")]
    public class TelemetryTrackIdTests
    {
        [Fact]
        public void TheTrackIdSentWithEachLogNamesTheAndroidDeviceAndTheUser()
        {
            GameData.Load(("UserInfo", GameData.User(42, 7)));
            S8Logger logger = S8Logger.Instance;

            // Device type, user id and level; 2 is DeviceAndroid as S8Logger numbers its device
            // types (0 Apple, 1 Amazon, 2 Android).
            string[] fields = TrackIdFields(logger);
            Assert.Equal(8, fields.Length);
            Assert.Equal(new[] { "2", "42", "7" }, fields[4..7]);
        }

        static string[] TrackIdFields(S8Logger logger)
        {
            var trackId = (string)typeof(S8Logger).GetField("_standardTrackId", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(logger);
            return trackId.Split('|');
        }
    }
}

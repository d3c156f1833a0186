/*
 * Runs the engine loop with fixed frame times and checks that a TransformFollower and an
 * FPSTracker on the same object advance frame by frame.
 */
using Belsavel.PerformanceTracking;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests
{
    [Collection("Unity engine")]
    public class PlayerLoopTests
    {
        [Fact]
        public void GameBehavioursRunStartUpdateAndCoroutinesFrameByFrame()
        {
            // Starts from a reset loop so that the samples checked below come only from this
            // test's frames.
            EngineLoop.Reset();
            var lead = new GameObject("Lead");
            var follower = new GameObject("Follower");
            var tracker = new GameObject("Tracker");
            var follow = tracker.AddComponent<TransformFollower>();
            follow.LeadTransform = lead.transform;
            follow.FollowTransform = follower.transform;
            var fps = tracker.AddComponent<FPSTracker>();
            fps.SetEnableFPSTracking(true);
            lead.transform.position = new Vector3(1f, 2f, 3f);

            // 16 frames of 1/32 s fill the first 0.5 s sample, 8 frames of 1/16 s the second.
            EngineLoop.RunFrames(16, 1f / 32f);
            // The follower takes the lead's x and z and sits 0.9 below it on y, here and after the
            // lead moves.
            Assert.Equal(new Vector3(1f, 1.1f, 3f), follower.transform.position);
            Assert.Equal(1f, fps.SamplesTaken);
            // 16 frames in 0.5 s give 32 frames per second.
            Assert.Equal(32f, fps.CurrentFrameRate);

            lead.transform.position = new Vector3(-4f, 0f, 0f);
            EngineLoop.RunFrames(8, 1f / 16f);
            Assert.Equal(new Vector3(-4f, -0.9f, 0f), follower.transform.position);
            Assert.Equal(2f, fps.SamplesTaken);
            // 8 frames in 0.5 s give 16 frames per second.
            Assert.Equal(16f, fps.CurrentFrameRate);
            // The average of 32 and 16 is 24, and the variance sum is (32-24)^2 + (16-24)^2 = 64 +
            // 64 = 128.
            Assert.Equal(24f, fps.FrameRateAverage);
            Assert.Equal(128f, fps.FrameRateVarianceSum);
            Assert.Equal(16f, fps.FrameRateMin);
            Assert.Equal(32f, fps.FrameRateMax);
        }
    }
}

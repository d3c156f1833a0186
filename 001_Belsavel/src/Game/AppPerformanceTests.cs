/*
 * Starts automated performance tests when a QA build has the inspector flag set, building a runner
 * from the chosen data mode and FPS tracking seconds; otherwise the component destroys its own
 * GameObject.
 */
using UnityEngine;
using Belsavel.Core.Initialization;

namespace Belsavel.Game
{
    public class AppPerformanceTests : MonoBehaviour
    {
        public bool startGameInTestMode = false;
        public float fpsTrackingSeconds = 5f;
        public TestDataMode testDataMode = TestDataMode.RegDataRegBoard;

        public void Start()
        {
            if (ShouldAutoStartPerformanceTests())
            {
                AppPerformanceTestsRunner runner = new AppPerformanceTestsRunner(testDataMode, fpsTrackingSeconds);
                runner.RequestTestData();
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        bool ShouldAutoStartPerformanceTests()
        {
            // Both conditions are required, so in Production the flag has no effect.
            return AppConfig.Instance.Environment == BuildEnvironment.QualityAssurance && startGameInTestMode;
        }
    }
}

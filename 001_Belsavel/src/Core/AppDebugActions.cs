/*
 * Debug entry points: one presents the testing-actions dialog at once, and the other closes the
 * open settings dialog and then starts a performance test run.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Core
{
    public class AppDebugActions : MonoBehaviour
    {
        public void PresentTestingActionsDialog ()
        {
            AppTestingActionsViewController.Present(new AppTestingActionsViewController(), ViewPresentation.Immediate);
        }

        public void StartPerformanceTests()
        {
            //Close settings
            var settings = GameObject.Find("SettingsDialog").GetComponent<SettingsView>();
            settings.OnClosePressed();

            var runner = new AppPerformanceTestsRunner(TestDataMode.RegDataRegBoard, 5);
            runner.StartTests();
        }
    }
}

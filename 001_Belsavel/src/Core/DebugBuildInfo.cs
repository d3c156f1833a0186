/*
 * Displays a debug overlay with build details and FPS/memory figures, removed in non-debug builds.
 * The build text is assembled once at Start into a static field. Each Update then copies it and
 * the FPS text into labels while DebugActions.DisplayBuildInfo is true, and blanks the labels when
 * it is false.
 */
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.UI;
using System;
using UnityEngine;

namespace Belsavel.Core
{
    public class DebugBuildInfo : MonoBehaviour
    {
        [SerializeField]
        private UnityEngine.UI.Text _buildInfoLabel;
        [SerializeField]
        private UnityEngine.UI.Text _fpsInfoLabel;

        [SerializeField]
        private UnityEngine.UI.Text _fakeBuildLabel;
        [SerializeField]
        private int _fakeBuildNumber;
     
        private FPSCounter _fpsCounter;
        /// <summary>
        /// Static, so all instances share it, and each call to GetBuildInfo overwrites it.
        /// </summary>
        private static string _buildInfo;
        
        private void Awake()
        {
            if (!Debug.isDebugBuild)
            {
                Destroy(gameObject);
                // Returning here stops an FPSCounter from being added to an object already
                // scheduled for destruction.
                return;
            }
            // Reuses an existing FPSCounter on this object or adds one.
            _fpsCounter = gameObject.GetOrAddComponent<FPSCounter>();
            
        }

       
        private void Start()
        {
            GetBuildInfo();
        }

        private void Update()
        {
            if (!DebugActions.DisplayBuildInfo)
            {
                ResetInfoText();
                return; 
            }
          
            RefreshFpsInfo();
            RefreshBuildInfo();
        }

        

        public void GetBuildInfo()
        {
            var env = BuildEnvironmentUtils.GetCurrentEnvironmentString();
            // Three lines: user id, environment, version and the current date (month/day/year);
            // then device model and OS; then the content URL. It is built once, so the id and date
            // stay as they were at Start unless this is called again.
            var info = GameContextModel<IUserInfoMessage, UserInfo>.Instance.Id.ToString()
                + " "
                + env + " "
                + AppConfig.Instance.Version
                + " "
                + DateTime.Now.ToString("MM/dd/yyyy")
                + " \n"
                + SystemInfo.deviceModel
                + " "
                + SystemInfo.operatingSystem
                + "\n"
                + DownloadManager.Instance.ContentUrl;
            _buildInfo = info;
        }

        private void RefreshBuildInfo()
        {
            _buildInfoLabel.text = _buildInfo;

            if (_fakeBuildLabel != null)
            {
                _fakeBuildLabel.text = "Build number: " + _fakeBuildNumber;
            }
        }

        private void RefreshFpsInfo()
        {
            // Appends the system memory size in megabytes to the counter's text.
            _fpsInfoLabel.text = _fpsCounter.FpsInfo + " " + SystemInfo.systemMemorySize + "MB";
        }

        private void ResetInfoText()
        {
            // Only the build label is checked. Once it is empty, later frames skip writing either
            // label.
            if (!string.IsNullOrEmpty(_buildInfoLabel.text))
            {
                _buildInfoLabel.text = string.Empty;
                _fpsInfoLabel.text = string.Empty;
            }
        }
    }
}

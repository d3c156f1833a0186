/*
 * Registers its Text with VisualLogger in debug builds. Its methods clear the shared log, or pause
 * and resume updates to this label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Core
{
    [RequireComponent(typeof(Text))]
    public class VisualLoggerLabel : MonoBehaviour
    {
        private Text _label;

        void Awake()
        {
            if (!Debug.isDebugBuild)
            {
                Destroy(this);
                return;
            }
            _label = GetComponent<Text>();
            VisualLogger.Instance.RegisterLabel(_label);   
        }

        public void ClearLogs()
        {
            VisualLogger.Instance.ClearLogs();
        }

        public void PauseLogging()
        {
            VisualLogger.Instance.UnregisterLabel(_label);
        }

        public void ResumeLogging()
        {
            // Re-registering refreshes the label at once, including lines logged while it was
            // paused.
            VisualLogger.Instance.RegisterLabel(_label);
        }
    }
}

/*
 * Keeps recent Unity log messages as color-tagged lines and mirrors them into every registered
 * Text label. Setup runs once, after SharedInit reports completion. In release builds for
 * non-testing users it removes the component; otherwise it subscribes to
 * Application.logMessageReceived. Each message refreshes all labels, and RegisterLabel fills a new
 * label immediately.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Core
{
    public class VisualLogger : Singleton< VisualLogger >
    {
        [Tooltip("Log will be flushed after reaching this limit")]
        public int lineLimit = 100;

        private List<string> _bufferedLines = new List<string>();

        /// <summary>
        /// A HashSet, so registering the same label twice keeps only one entry.
        /// </summary>
        private HashSet< Text > _outputLabels = new HashSet< Text >();

        void Awake()
        {
            Belsavel.Core.Initialization.SharedInit.OnSharedInitFinished += HandleOnSharedInitFinished;
        }

        void HandleOnSharedInitFinished()
        {
            // Unsubscribes first so that any later completion event does not run Setup again.
            Belsavel.Core.Initialization.SharedInit.OnSharedInitFinished -= HandleOnSharedInitFinished;
            Setup();
        }

        protected override void OnDestroy()
        {
            // Removing a handler that was never added does nothing, so this also works when Setup
            // destroyed the component without subscribing.
            Application.logMessageReceived -= HandlelogMessageReceived;
            base.OnDestroy();
        }

        void Setup()
        {
            if ( !Debug.isDebugBuild && !GameContextModel<IUserInfoMessage, UserInfo>.Instance.IsTestingUser )
            {
                Destroy( this );
                return;
            }
            Application.logMessageReceived += HandlelogMessageReceived;
        }

        private void HandlelogMessageReceived(string condition, string stackTrace, LogType type)
        {
            if (_bufferedLines.Count >= lineLimit)
            {
                _bufferedLines.Clear();
            }
            // Wraps the message in a rich text color tag, for example yellow for a warning.
            var line = "<color='" + GetColorForLogType(type) + "'>" + condition + "</color>";
            
            _bufferedLines.Add(line);
            UpdateLabels();
        }

        private string GetColorForLogType(LogType type)
        {
            // Assert, Exception and plain Log messages all fall through to white.
            switch (type)
            {
                case LogType.Warning:
                    return "yellow";
                case LogType.Error:
                    return "red";
                default:
                    return "white";
            }
        }

        public void RegisterLabel(Text label)
        {
            if (label == null)
                return;

            _outputLabels.Add(label);

            UpdateLabel(label);
        }

        public void UnregisterLabel(Text label)
        {
            if (label == null)
                return;
            _outputLabels.Remove(label);
        }

        public void ClearLogs()
        {
            _bufferedLines.Clear();
            UpdateLabels();
        }

        private void UpdateLabels()
        {
            for (var enumerator = _outputLabels.GetEnumerator(); enumerator.MoveNext(); )
            {
                var label = enumerator.Current;
                // Unity's null check skips labels destroyed while still registered.
                if (label == null)
                    continue;
                UpdateLabel(label);
            }
        }

        private void UpdateLabel(Text label)
        {
            // Rebuilds the whole text from the buffer on every update, so each refresh grows with
            // the buffered line count.
            label.text = String.Join("\n", _bufferedLines.ToArray());
        }
    }
}

/*
 * Shows the error text on the connection error dialog and passes retry clicks on through the
 * RetryButtonPressed event.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Belsavel.Core.Initialization;

namespace Belsavel.Core
{
    /// <summary>
    /// Handles the UI for a ConnectionError
    /// </summary>
    public class ConnectionErrorView: MonoBehaviour
    {
        [SerializeField]
        private Text errorMsgText;

        /// <summary>
        /// The empty default delegate lets the event be raised even when nothing has subscribed.
        /// </summary>
        public event Action RetryButtonPressed = delegate() {};

        public void HandleRetryButtonPressed()
        {
            RetryButtonPressed();
        }

        public void UpdateErrorMessage(string message)
        {
            if (errorMsgText == null)
                return;

            string text = message;
            // Debug builds add the configured environment on a second line.
            if (UnityEngine.Debug.isDebugBuild)
                text = string.Format("{0}\n{1}", message, AppConfig.Instance.Environment);

            errorMsgText.text = text;
        }
    }
}

/*
 * Turns API request failures and failed startup into a switch to the connection error scene. It
 * records the error in static fields that ConnectionErrorPresenter reads once that scene loads. An
 * instance listens to the API error and startup failure events while it lives. Every path destroys
 * the current scene objects before loading the error scene. Pausing the app arms a one-shot flag:
 * if the next pure connection error comes before a 60 second timer, started on resume, runs out,
 * autoReconnect is set and the presenter goes straight back to login instead of showing a dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.Initialization;

namespace Belsavel.Core
{
    /// <summary>
    /// Handles auto reconnecting from connection error screens.
    /// </summary>
    public class ConnectionErrorHandler: MonoBehaviour
    {
        public static string connectionErrorScene = "ConnectionErrorScene";
        public static ErrorMessage lastErrorMessage;
        public static ResponseMessage lastResponse;
        public static bool autoReconnect; // Used by ConnectionErrorPresenter
        
        public static S8Event OnConnectionError = new S8Event();

        [SerializeField]
        private bool _autoReconnectAfterResume;

        private bool _autoReconnectOnNextError;
        private ICoroutineHelper _autoReconnectResetCoroutine;

        public static void ShowConnectionError(ResponseMessage response, bool autoReconnect = false)
        {
            // When auto reconnecting, the previous lastErrorMessage and lastResponse stay as they
            // were, and the presenter shows no dialog in that case.
            ConnectionErrorHandler.autoReconnect = autoReconnect;
            if (!autoReconnect)
            {
                lastErrorMessage = response.ErrorMessage;
                lastResponse = response;
            }

            LoadConnectionErrorScene();
        }

        public static void ShowConnectionError(string reason, int code)
        {
            lastErrorMessage = new ErrorMessage(reason, code);
            LoadConnectionErrorScene();
        }

        void Awake()
        {
            StormAPI.OnAPIRequestError += HandleOnAPIRequestError;
            SharedInit.OnFailedToAdvancedToGame += HandleFailedToAdvanceToGame;
            ApplicationLifecycleUtils.RegisterForApplicationPause(HandleApplicationPause);
        }

        void OnDestroy()
        {
            // The static events keep a reference to this handler, so the same three registrations
            // made in Awake are undone here.
            StormAPI.OnAPIRequestError -= HandleOnAPIRequestError;
            SharedInit.OnFailedToAdvancedToGame -= HandleFailedToAdvanceToGame;
            ApplicationLifecycleUtils.UnregisterForApplicationPause(HandleApplicationPause);
        }

        /// <summary>
        /// The point of entry to the error handler from the API
        /// </summary>
        /// <param name="request">Request.</param>
        /// <param name="response">Response.</param>
        protected void HandleOnAPIRequestError(IAPIRequest request, ResponseMessage response)
        {
            if (response.ForceConnectionErrorDialog || response.IsConnectionError || response.IsMaintenanceError)
            {
                OnConnectionError.Invoke();

                // Maintenance errors and forced dialogs never reconnect silently, because only
                // IsConnectionError can combine with the armed flag.
                bool autoReconnect = response.IsConnectionError && _autoReconnectOnNextError;
                ShowConnectionError(response, autoReconnect);
                // The first qualifying error uses up the flag, so a second error after resume
                // shows the dialog.
                _autoReconnectOnNextError = false;
            }
        }

        /// <summary>
        /// The point of entry to the error handler from the SharedInit
        /// </summary>
        /// <param name="reason">Reason.</param>
        /// <param name="code">Code.</param>
        protected void HandleFailedToAdvanceToGame(string reason, int code)
        {
            OnConnectionError.Invoke();
            // Cleared so the presenter shows the dialog rather than retrying.
            autoReconnect = false;
            lastErrorMessage = new ErrorMessage(reason, code);
            LoadConnectionErrorScene();
        }

        protected static void LoadConnectionErrorScene()
        {
            // Existing scene objects are destroyed first, so nothing from the failed session is
            // carried into the error scene.
            GameObjectExtensions.DestroyAllObjectsInScene();
            SceneManagerUtils.LoadScene(connectionErrorScene);
        }

        private void HandleApplicationPause(bool pause)
        {
            if (pause)
            {
                // Null until the first resume; stopping an older timer keeps it from clearing the
                // flag that is armed below.
                if (_autoReconnectResetCoroutine != null)
                {
                    _autoReconnectResetCoroutine.Stop();
                }

                // _autoReconnectAfterResume is set in the inspector; when it is false, pausing
                // disarms the flag rather than arming it.
                _autoReconnectOnNextError = _autoReconnectAfterResume;
            }
            else
            {
                _autoReconnectResetCoroutine = CoroutineHelper.StartCoroutine(TurnOffAutoReconnectAfterDelay());
            }
        }

        // Make sure "autoReconnect" is turned off after 60s. This prevents a delayed error from showing the connection error page
        // after the user has already resumed the app
        private IEnumerator TurnOffAutoReconnectAfterDelay()
        {
            yield return new WaitForSeconds(60);
            _autoReconnectOnNextError = false;
        }

        public void DebugConnectionError()
        {
            OnConnectionError.Invoke();
            lastErrorMessage = new ErrorMessage("Testing Connection Error", 0);
            LoadConnectionErrorScene();
        }
    }
}

/*
 * Builds the connection error screen when its scene loads, using only the static state that
 * ConnectionErrorHandler left behind. If autoReconnect is set, it skips any UI and returns to the
 * login scene one frame later. Otherwise it places the dialog prefab under the canvas, shows the
 * error code and text, and listens to the view's retry event, which also leads back to login. For
 * maintenance errors it also builds a mandatory notice from the first DisplayNotices entry of the
 * last response.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using Belsavel.Core.Initialization;
using Belsavel.DisplayNotice;
using Belsavel.DisplayNotice.UI;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core
{
    /// <summary>
    /// Handles the display of a ConnectionError that was handled from ConnectionError
    /// </summary>
    public class ConnectionErrorPresenter: MonoBehaviour
    {
        // Declared in prefab
        public Canvas canvas;
        public GameObject dialogPrefab;

        // Declared in scene
        public string loginScene = "LoginScene";
        public string mandatoryNoticeDialogPrefab = "Prefabs/Dialogs/MandatoryNoticeDialog";

        private GameObject _dialogObject;

        private void Awake()
        {
            // With no canvas or dialog prefab, Awake does nothing at all, and that includes
            // skipping the auto reconnect.
            if (canvas == null)
            {
                return;
            }

            if (dialogPrefab == null)
            {
                return;
            }

            if (ConnectionErrorHandler.autoReconnect)
            {
                StartCoroutine(RetryOnDelay());
                return;
            }

            _dialogObject = Instantiate(dialogPrefab);
            // Passing false keeps the prefab's local layout instead of preserving its world
            // position under the canvas.
            _dialogObject.transform.SetParent(canvas.transform, false);

            ConnectionErrorView view = _dialogObject.GetComponent<ConnectionErrorView>();
            view.RetryButtonPressed += HandleRetryButtonPressed;

            if (ConnectionErrorHandler.lastErrorMessage != null)
            {
                // For example, a code of 503 with the message "Down" is shown as "503: Down".
                string errorDescription = ConnectionErrorHandler.lastErrorMessage.code + ": " + ConnectionErrorHandler.lastErrorMessage.message;
                view.UpdateErrorMessage(errorDescription);
                DisplayMaintenanceErrorIfNeeded();
            }
        }

        private void DisplayMaintenanceErrorIfNeeded()
        {
            if(ConnectionErrorHandler.lastErrorMessage.IsMaintenanceError)
            {
                GameObject noticeObject = Instantiate(Resources.Load<GameObject>(mandatoryNoticeDialogPrefab));
                noticeObject.GetOrAddComponent<ViewManager>();
                MandatoryNoticeView mandatoryNoticeView = noticeObject.GetComponent<MandatoryNoticeView>();

                INoticeMessage message = null;
                ProtobufMessage displayNoticesTemp = null;
                // The notice is read from lastResponse, which only the response-based
                // ShowConnectionError records.
                ConnectionErrorHandler.lastResponse.deserializedModelMessages.TryGetValue("DisplayNotices", out displayNoticesTemp);
                if(displayNoticesTemp != null)
                {
                    DisplayNoticesMessage displayNoticesMessage = displayNoticesTemp as DisplayNoticesMessage;
                    if(displayNoticesMessage != null && displayNoticesMessage.displayNotices != null && displayNoticesMessage.displayNotices.Count > 0)
                    {
                        // Only the first notice in the list is shown.
                        message = displayNoticesMessage.displayNotices[0] as INoticeMessage;

                        //setup our notice
                        try
                        {
                            MandatoryNoticeViewController controller = new MandatoryNoticeViewController();
                            controller.SetNoticeMessage(message);

                            MandatoryNoticeViewConfig config = new MandatoryNoticeViewConfig();
                            config.controller = controller;
                            config.message = message as MandatoryNoticeMessage;

                            mandatoryNoticeView.Configure(config);
                            // The notice is parented only after Configure succeeds, so a notice
                            // that throws during setup is logged below and never attached to the
                            // canvas.
                            noticeObject.transform.SetParent(canvas.transform, false);
                        }
                        catch(System.Exception e)
                        {
                            UnityEngine.Debug.Log("Notice Failed to Activate: " + e.Message);
                        }
                    }
                }
            }
        }

        private IEnumerator RetryOnDelay()
        {
            yield return null;
            Retry();
        }

        void OnDestroy()
        {
            // No dialog exists when the auto reconnect path or an early return in Awake was taken,
            // so there is nothing to unsubscribe.
            if (_dialogObject == null)
            {
                return;
            }

            ConnectionErrorView view = _dialogObject.GetComponent<ConnectionErrorView>();
            view.RetryButtonPressed -= HandleRetryButtonPressed;
        }

        private void Retry()
        {
            // This is the same teardown that ConnectionErrorHandler does before it loads the error
            // scene.
            GameObjectExtensions.DestroyAllObjectsInScene();
            SceneManagerUtils.LoadScene(loginScene);
        }

        protected void HandleRetryButtonPressed()
        {
            Retry();
        }
    }
}

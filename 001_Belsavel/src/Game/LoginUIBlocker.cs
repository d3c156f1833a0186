/*
 * Shows a processing dialog while a login is in flight: the dialog is presented immediately when
 * login starts and dismissed on either success or error.
 */
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class LoginUIBlocker : MonoBehaviour
    {
        /// <summary>
        /// Listeners attach in Start and detach in OnDestroy; since the login events are static,
        /// detaching stops them calling into a destroyed component.
        /// </summary>
        void Start()
        {
            AddListeners();
        }

        void OnDestroy()
        {
            RemoveListeners();
        }

        void AddListeners()
        {
            LoginController.OnLoginStart += HandleOnLoginStart;
            LoginController.OnLoginSuccess += HandleOnLoginSuccess;
            LoginController.OnLoginError += HandleOnLoginError;
        }

        void RemoveListeners()
        {
            LoginController.OnLoginStart -= HandleOnLoginStart;
            LoginController.OnLoginSuccess -= HandleOnLoginSuccess;
            LoginController.OnLoginError -= HandleOnLoginError;
        }

        void HandleOnLoginStart()
        {
            ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"), ViewPresentation.Immediate);
        }

        /// <summary>
        /// The request and response are ignored; success and error both just dismiss the dialog.
        /// </summary>
        void HandleOnLoginSuccess(IAPIRequest unusedRequest, ResponseMessage unusedResponse)
        {
            ProcessingViewController.Dismiss();
        }

        void HandleOnLoginError(IAPIRequest unusedRequest, ResponseMessage unusedResponse)
        {
            ProcessingViewController.Dismiss();
        }
    }
}

/*
 * Dialog view for leaving edit mode. Configure stores the controller, and the confirm and close
 * handlers forward to it, so Configure must run before either button is pressed.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{
    public class ConfirmEditView : MonoBehaviour, IConfigurable<ConfirmEditViewController>
    {
        private ConfirmEditViewController _controller;

        public void Configure(ConfirmEditViewController controller)
        {
            _controller = controller;
        }

        public void OnConfirmPressed()
        {
            _controller.ConfirmEditChanges();
        }

        public void OnClosePressed()
        {
            _controller.CloseDialog();
        }
    }
}

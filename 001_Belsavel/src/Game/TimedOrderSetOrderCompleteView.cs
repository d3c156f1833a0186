/*
 * Stores the controller passed to Configure and, when Continue is pressed, asks it to hide the
 * dialog. Configure must run first.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{
    public class TimedOrderSetOrderCompleteView : MonoBehaviour, IConfigurable<TimedOrderSetOrderCompleteViewController>
    {
        private TimedOrderSetOrderCompleteViewController _controller;

        public void Configure(TimedOrderSetOrderCompleteViewController controller)
        {
            _controller = controller;
        }

        public void OnContinuePressed()
        {
            _controller.CloseDialog();
        }
    }
}

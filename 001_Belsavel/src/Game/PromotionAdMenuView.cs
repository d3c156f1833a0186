/*
 * Keeps the controller given to Configure and forwards the close button to its Dismiss, so
 * Configure must run first.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{
    public class PromotionAdMenuView : MonoBehaviour, IConfigurable<PromotionAdMenuViewController>
    {
        private PromotionAdMenuViewController _controller;

        public void Configure(PromotionAdMenuViewController controller)
        {
            _controller = controller;
        }

        public void OnClosePressed()
        {
            _controller.Dismiss();
        }
    }
}

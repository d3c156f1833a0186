/*
 * Pooled speech bubble view. Configure copies the controller's text and follow target and keeps
 * the controller so taps reach it, and OnStore drops that reference when the view returns to the
 * pool.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class SpeechBubbleView : MonoBehaviour, IRecyclable, IConfigurable<SpeechBubbleViewController>
    {
        [SerializeField] private FontController _text;
        [SerializeField] private FollowTransformUIObject _followTransform;
        private SpeechBubbleViewController _controller;

        public void Configure(SpeechBubbleViewController controller)
        {
            _controller =controller;
            _followTransform.TargetTransform = controller.FollowTransform;
            _text.text = controller.Text;
        }

        public void OnReuse()
        {
        }

        public void OnStore()
        {
            _controller =null;
        }

        public void OnTap()
        {
            _controller.OnTap();
        }
    }
}

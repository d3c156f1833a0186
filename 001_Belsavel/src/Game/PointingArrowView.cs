/*
 * Arrow widget that rotates to face a target rect, fades in and out, and can pulse. Pulsing and
 * fading use separate tweens, and Configure sets the target and the pulse state together.
 */
using System;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class PointingArrowView : MonoBehaviour, IConfigurable<PointingArrowConfig>
    {
        [SerializeField]
        private RotateTowardsRectTransform _rotator;

        [SerializeField]
        private TweenController _alphaController;

        [SerializeField]
        private TweenController _pulsingController;

        private bool _pulsing = false;
        /// <summary>
        /// The getter reports whether the pulse tween is playing, not the last value set. Setting
        /// false only switches the style to OnceReverse and neither stops nor starts the tween.
        /// </summary>
        public bool Pulsing { 
            get {
                return _pulsingController.IsPlaying;
            }
            set {
                _pulsing = value;

                if (_pulsing) {
                    _pulsingController.Style = TweenControllerBase.TweenStyle.PingPong;
                    _pulsingController.Play();
                } else {
                    _pulsingController.Style = TweenControllerBase.TweenStyle.OnceReverse;
                }
            }
        }

        public void Show(Action onCompleteCallback = null)
        {
            // Without a fade tween, the callback still runs, immediately, so callers can rely on
            // it being invoked.
            if (_alphaController != null)
                _alphaController.PlayOneShot(onCompleteCallback);
            else if (onCompleteCallback != null)
                onCompleteCallback();
        }
        
        public void Hide(Action onCompleteCallback = null)
        {
            if (_alphaController != null)
                _alphaController.PlayOneShotReverse(onCompleteCallback);
            else if (onCompleteCallback != null)
                onCompleteCallback();
        }

        public void Configure(PointingArrowConfig config) {
            _rotator.Target = config.target;
            Pulsing         = config.pulsing;
        }
    }
}

/*
 * Flying UI object whose tween sequence halts once it moves past its first step. It resumes after
 * a configurable delay, or when ResumeAnimation is called, whichever comes first. Configure takes
 * the optional second-animation callback from a PartDropFlyingUIObjectConfig, and
 * PlaySecondAnimation invokes it each time it runs. The halt hook is installed only when the tween
 * controller is a TweenSequenceController.
 */
using System.Collections;
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class PartDropFlyingUIObjectView : FlyingUIObjectView
    {
        [SerializeField]
        private float _delay;

        private Coroutine _waitCoroutine;
        private System.Action _onSecondAnimationStart;
        
        private TweenSequenceController TweenSequenceController
        {
            get { return _tweenController as TweenSequenceController; }
        }
        
        protected override void Awake()
        {
            base.Awake();
            
            if (TweenSequenceController != null)
            {
                TweenSequenceController.OnActiveTweenControllerChanged.AddListener(OnActiveIndexChanged);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            if (TweenSequenceController != null)
            {
                TweenSequenceController.OnActiveTweenControllerChanged.RemoveListener(OnActiveIndexChanged);
            }
        }

        public override void Configure(UI.FlyingObjectViewConfig config)
        {
            base.Configure(config);
            
            var myConfig = config.Config as PartDropFlyingUIObjectConfig;
            if (myConfig != null)
            {
                _onSecondAnimationStart = myConfig.OnSecondAnimationStart;
            }
        }

        private void OnActiveIndexChanged()
        {
            // Any move past index 0 stops the tweens and restarts the delay timer; a pending timer
            // is cancelled first, so only one wait is ever running.
            if (TweenSequenceController.ActiveIndex > 0)
            {
                StopWaiting();
                
                _tweenController.Stop();
                
                _waitCoroutine = StartCoroutine(Wait());
            }
        }
        
        private void PlaySecondAnimation()
        {
            _tweenController.Play();
            
            if (_onSecondAnimationStart != null)
            {
                _onSecondAnimationStart();
            }
            
            // Moves the object to the top of the main view stack only while the canvas cameras
            // run; when they are paused for a snapshot, it stays where it is.
            if (!Snapshotter.MainCanvasSnapshotter.CamerasPaused)
            {
                ViewManagerRegistry.MainViewManager.MoveToTop(gameObject);
            }
        }

        private IEnumerator Wait()
        {
            yield return new WaitForSeconds(_delay);
            
            // Skips playing if the tweens were already restarted during the delay.
            if (!_tweenController.IsPlaying)
            {
                PlaySecondAnimation();
            }
        }

        private void StopWaiting()
        {
            if (_waitCoroutine != null)
            {
                StopCoroutine(_waitCoroutine);
                _waitCoroutine = null;
            }
        }

        public void ResumeAnimation()
        {
            // Cancels the pending delay so the coroutine cannot play the second animation again
            // later.
            StopWaiting();
            
            if (!_tweenController.IsPlaying)
            {
                PlaySecondAnimation();
            }
        }
    }
}

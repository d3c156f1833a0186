/*
 * Drives a clip time between 0 and 1 and pushes it to child tweens. Update advances it by
 * deltaTime over DurationInSeconds according to the style: wrapping for Loop, bouncing for
 * PingPong, and stopping at an end for Once and OnceReverse, which then raise the completion event
 * and one-time callback. The ClipTime setter clamps and updates children at once, while Update
 * writes the field directly and updates children once per frame. In edit mode children are
 * refreshed every frame.
 */
using System;
using UnityEngine.Serialization;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
    [ExecuteInEditMode]
    public abstract class TweenControllerBase : MonoBehaviour
    {
        public enum TweenStyle
        {
            Loop = 0,
            PingPong = 1,
            Once = 2,
            OnceReverse = 3,
        };

        [SerializeField][FormerlySerializedAs("Style")]
        TweenStyle _style;

        [Range(0.0f, 1.0f)]
        [SerializeField]
        float _clipTime;
        /// <summary>
        /// Clip fraction per second, recomputed each Update from DurationInSeconds; a 2 second
        /// duration gives 0.5.
        /// </summary>
        float _speed;

        [SerializeField][FormerlySerializedAs("Play")]
        bool _play;
        /// <summary>
        /// PingPong direction: false moves toward 1, true moves toward 0.
        /// </summary>
        bool _flip = false;
        /// <summary>
        /// One-time callbacks set by PlayOneShot and PlayOneShotReverse; both are cleared on
        /// completion or reset, so each runs at most once.
        /// </summary>
        Action OnComplete;
        Action OnReset;

        //Events
        public S8Event OnCompleteEvent = new S8Event();

        public virtual TweenStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public virtual float ClipTime
        {
            get { return _clipTime; }
            set
            {
                // Out-of-range values clamp, so setting 1.3 stores 1; children update only while
                // CanUpdateChildren is true.
                value = Mathf.Clamp(value, 0f, 1f);
                _clipTime = value;
                if (CanUpdateChildren)
                {
                    this.UpdateChildren();
                }
            }
        }

        public abstract void RegisterChild(object child);
        public abstract void UnregisterChild(object child);

        public virtual bool CanUpdateChildren { get { return this.enabled; } }

        public virtual bool IsPlaying { get { return _play; } }

        public abstract float DurationInSeconds { get; set; }

        /// <summary>
        /// The pending reset callback runs before both callbacks are cleared, then the rewind goes
        /// through the setter so children show their start state.
        /// </summary>
        public virtual void ResetController()
        {
            if (OnReset != null)
                OnReset();
            OnReset = null;
            OnComplete = null;
            Stop();
            ClipTime = 0.0f;
        }

        public virtual void Stop()
        {
            _play = false;
        }

        public virtual void Play()
        {
            _play = true;
        }

        public virtual void Play(TweenStyle style)
        {
            Style = style;
            Play();
        }

        public virtual void PlayOneShot(Action onCompleteCallback = null, Action onResetCallback = null)
        {
            // Resetting first lets any previous reset callback run before the new callbacks
            // replace it.
            ResetController();
            OnComplete = onCompleteCallback;
            OnReset = onResetCallback;
            Style = TweenStyle.Once;
            Play();
        }
        public virtual void PlayOneShotReverse(Action onCompleteCallback = null, Action onResetCallback = null)
        {
            // Jumps to the end so the reverse run starts from 1; this path does not reset, so a
            // pending reset callback is replaced without running.
            ClipTime = 1f;
            OnComplete = onCompleteCallback;
            OnReset = onResetCallback;
            Style = TweenStyle.OnceReverse;
            Play();
        }

        protected abstract void UpdateChildren();

        protected void Update()
        {
            bool isComplete = false;
            // Recomputed every frame, so a changed duration applies at once; 2 seconds at a 0.016
            // s frame advances the clip by 0.008.
            _speed = 1f / DurationInSeconds;
                        
            if (this.IsPlaying)
            {
                if (this.Style == TweenStyle.Loop)
                {
                    this._clipTime += Time.deltaTime * this._speed;
                    // Wraps past the end, so 1.05 becomes 0.05.
                    this._clipTime = Mathf.Repeat(this._clipTime, 1f);
                }
                else if (this.Style == TweenStyle.PingPong)
                {
                    float deltaTime = this._flip ? -Time.deltaTime : Time.deltaTime;
                    this._clipTime += deltaTime * this._speed;

                    // At either end the time is pinned to that end and the direction flips, so the
                    // next frame moves back.
                    if (this._flip && this._clipTime < 0f)
                    {
                        this._flip = !this._flip;
                        this._clipTime = 0f;
                    }
                    else if (this._clipTime > 1f)
                    {
                        this._flip = !this._flip;
                        this._clipTime = 1f;
                    }
                }
                else if (this.Style == TweenStyle.Once)
                {
                    this._clipTime += Time.deltaTime * this._speed;

                    // Overshoot is clamped so children receive exactly 1 on the final frame.
                    if (this._clipTime > 1f)
                    {
                        this._clipTime = 1f;
                        this.Stop();
                        isComplete = true;
                    }
                }
                else if (this.Style == TweenStyle.OnceReverse)
                {
                    this._clipTime -= Time.deltaTime * this._speed;

                    if (this._clipTime < 0f)
                    {
                        this._clipTime = 0f;
                        this.Stop();
                        isComplete = true;
                    }
                }

                if (this.CanUpdateChildren)
                {
                    this.UpdateChildren();
                }

                // The event fires first, then the callback. Both callbacks are cleared before the
                // callback runs, so each fires only once and a callback can start a new play.
                if(isComplete)
                {
                    OnCompleteEvent.Invoke();
                    Action onComplete = OnComplete;
                    OnComplete = null;
                    OnReset = null;
                    if (onComplete != null)
                        onComplete();
                }
            }

            // Refreshes children every frame in edit mode even when not playing, so editing the
            // serialized clip time in the inspector previews the tween.
            if(!Application.isPlaying && this.CanUpdateChildren)
            {
                this.UpdateChildren();
            }
        }
    }
}

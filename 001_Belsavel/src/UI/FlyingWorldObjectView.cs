/*
 * A pooled world-space counterpart of the UI flying view: it moves a SpriteRenderer between two
 * world points with tweens, and sizes it by scale rather than by rect size. Awake fills in missing
 * components, subscribes to show events and caches the prefab's tween settings and sprite color.
 * Configure applies the shared config and makes the sprite clear, the show event starts a delayed
 * play that brings the color back, and on completion the view reports its index to the delegate
 * and hides. OnStore restores the cached tween settings for the next reuse.
 */
using System;
using System.Collections;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    [RequireComponent(typeof(ReusableView))]
    public class FlyingWorldObjectView : MonoBehaviour, IRecyclable, IConfigurable<FlyingObjectViewConfig>, IFlyingObjectView, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        // World-object stuff
        [SerializeField] private SpriteRenderer _spriteRenderer;
        
        // Tween stuff (either does rect or world transform)
        [SerializeField] private TweenBase _translationTweenStart;
        [SerializeField] private TweenBase _translationTweenTarget;
        [SerializeField] private TweenBase _scalingTweenStart;
        [SerializeField] private TweenBase _scalingTweenTarget;

        [SerializeField] private ReusableView _reusableView;
        [SerializeField] private ViewShowHideHelper _viewShowHideHelper;
        [SerializeField] protected TweenControllerBase _tweenController;
        
        private IFlyingObjectViewDelegate _delegate;
        private float _delay;
        private int _index;

        private float _originalDuration;
        /// <summary>
        /// The sprite color from Awake, used to make the sprite visible again after Configure
        /// clears it.
        /// </summary>
        private Color _originalSpriteColor;
        private Vector3? _originalStartSize;
        private Vector3? _originalTargetSize;
        private Vector3? _originalStartPosition;
        private Vector3? _originalTargetPosition;

        protected virtual void Awake()
        {
            if (_tweenController == null)
            {
                _tweenController = this.GetOrAddComponent<TweenController>();
            }

            // With neither translation tween assigned, a rect-points tween is added and used for
            // both ends, even on this world view.
            if (_translationTweenStart == null && _translationTweenTarget == null)
            {
                // default to rect transform points
                _translationTweenStart = this.GetOrAddComponent<TweenRectTranslationPoints>();
                _translationTweenTarget = _translationTweenStart;
            }

            if (_reusableView == null)
                _reusableView = GetComponent<ReusableView>();

            if (_viewShowHideHelper == null)
                _viewShowHideHelper = this.GetOrAddComponent<ViewShowHideHelper>();

            _viewShowHideHelper.Subscribe(this);

            CacheInitialTweenValues();
        }

        protected virtual void OnDestroy()
        {
            _viewShowHideHelper.Unsubscribe(this);
        }

        void CacheInitialTweenValues()
        {
            _originalDuration = _tweenController.DurationInSeconds;

            // Without a SpriteRenderer the color stays at its default, and PlayAfterDelay skips
            // the sprite anyway.
            if (_spriteRenderer != null)
            {
                _originalSpriteColor = _spriteRenderer.color;
            }

            var translationStart = _translationTweenStart as ITargetable<Vector3>;
            if (translationStart != null) { _originalStartPosition = translationStart.Source; }

            var translationEnd = _translationTweenTarget as ITargetable<Vector3>;
            if (translationEnd != null) { _originalTargetPosition = translationEnd.Target; }

            var sizeStart = _scalingTweenStart as ITargetable<Vector3>;
            if (sizeStart != null) { _originalStartSize = sizeStart.Source; }

            var sizeEnd = _scalingTweenTarget as ITargetable<Vector3>;
            if (sizeEnd != null) { _originalTargetSize = sizeEnd.Target; }
        }

        void RestoreCachedTweenValues()
        {
            _tweenController.DurationInSeconds = _originalDuration;

            var translationStart = _translationTweenStart as ITargetable<Vector3>;
            if (translationStart != null && _originalStartPosition.HasValue) { translationStart.Source = _originalStartPosition.Value; }

            var translationEnd = _translationTweenTarget as ITargetable<Vector3>;
            if (translationEnd != null && _originalTargetPosition.HasValue) { translationEnd.Target = _originalTargetPosition.Value; }

            var sizeStart = _scalingTweenStart as ITargetable<Vector3>;
            if (sizeStart != null && _originalStartSize.HasValue) { sizeStart.Source = _originalStartSize.Value; }

            var sizeEnd = _scalingTweenTarget as ITargetable<Vector3>;
            if (sizeEnd != null && _originalTargetSize.HasValue) { sizeEnd.Target = _originalTargetSize.Value; }
        }

        public void OnReuse()
        {
        }

        /// <summary>
        /// Restores duration and tween endpoints only. Each play resets the sprite color, and the
        /// localScale set from startSize is not restored here.
        /// </summary>
        public void OnStore()
        {
            RestoreCachedTweenValues();
        }

        public virtual void Configure(FlyingObjectViewConfig viewConfig)
        {
            var config = viewConfig.Config;
            _delegate = viewConfig.Delegate;

            // Scale and rotation survive Reset, and the two world points are converted to local
            // space with the transform as Reset leaves it.
            Vector3 localScale = transform.localScale;
            Quaternion localRotation = transform.localRotation;
            transform.Reset();
            // Kept as Vector3, so z survives, unlike in the UI view.
            var startPosition = transform.InverseTransformPoint(config.startWorldPosition);
            var targetPosition = transform.InverseTransformPoint(config.targetWorldPosition);
            transform.localScale = localScale;
            transform.localRotation = localRotation;

            var translationStart = _translationTweenStart as ITargetable<Vector3>;
            if (translationStart != null) { translationStart.Source = startPosition; }

            var translationEnd = _translationTweenTarget as ITargetable<Vector3>;
            if (translationEnd != null) { translationEnd.Target = targetPosition; }

            // Scale tweens take the config sizes only when they are given. Otherwise the values
            // cached or restored from the prefab remain.
            var sizeStart = _scalingTweenStart as ITargetable<Vector3>;
            if (sizeStart != null && config.startSize != null) { sizeStart.Source = config.startSize.Value; }

            var sizeEnd = _scalingTweenTarget as ITargetable<Vector3>;
            if (sizeEnd != null && config.targetSize != null) { sizeEnd.Target = config.targetSize.Value; }

            if (config.duration != null)
            {
                _tweenController.DurationInSeconds = config.duration.Value;
            }

            if (_spriteRenderer != null && !string.IsNullOrEmpty(config.imageUrl))
            {
                _spriteRenderer.AsyncLoadSprite(config.imageUrl);
            }
            
            // Overrides the scale restored just above, so the object starts at startSize even
            // before its tween plays.
            if (config.startSize != null)
            {
                transform.localScale = config.startSize.Value;
            }
            
            _index = viewConfig.Index;
            // Same stagger as the UI view: delay times index when count exceeds 1, so 0.5 with
            // index 2 gives 1 second.
            _delay = config.count > 1 ? config.delay * _index : config.delay;

            // Hide before show.
            if (_spriteRenderer != null)
            {
                // Color.clear is fully transparent and does the job the canvas alpha does in the
                // UI view.
                _spriteRenderer.color = Color.clear;
            }

            _tweenController.ResetController();
        }

        /// <summary>
        /// Runs when the show helper reports that the reusable view is beginning to show. The
        /// coroutine runs on this component.
        /// </summary>
        public void OnViewShowBegin(GameObject view)
        {
            StartCoroutine(PlayAfterDelay(_delay));
        }
        
        IEnumerator PlayAfterDelay (float delay)
        {
            if (delay > 0.0f)
                yield return new WaitForSeconds (delay);
            
            // The color cached in Awake is put back, not whatever color the sprite had before
            // Configure.
            if (_spriteRenderer != null)
            {
                _spriteRenderer.color = _originalSpriteColor;
            }
            
            _tweenController.PlayOneShot(OnAnimationComplete);

            if (_delegate != null)
            {
                _delegate.OnPlayBegan(gameObject);
            }
        }

        /// <summary>
        /// The index goes to the delegate first, so for the last index the controller fires
        /// completion before this view hides.
        /// </summary>
        void OnAnimationComplete ()
        {
            if (_delegate != null)
            {
                _delegate.OnAnimationComplete(_index);
            }

            _reusableView.Hide();
        }

        public void Hide()
        {
            _reusableView.Hide();    
        }

        /// <summary>
        /// Exposes the MonoBehaviour's gameObject through the interface.
        /// </summary>
        GameObject IFlyingObjectView.gameObject { get { return gameObject; } }
    }
}

/*
 * A pooled UI view that flies an image, 3D image or label from one world point to another with
 * tweens. Awake fills in missing components, subscribes to show events and caches the prefab's
 * tween settings. Configure overwrites those settings from the shared config and hides the view,
 * the show event starts a delayed play, and on completion the view reports its index to the
 * delegate and hides. OnStore puts the cached settings back, so each reuse starts from the
 * prefab's values.
 */
using System.Collections;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    [RequireComponent(typeof(ReusableView))]
    public class FlyingUIObjectView : MonoBehaviour, IRecyclable, IConfigurable<FlyingObjectViewConfig>, IFlyingObjectView, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        [SerializeField] private Image _image;
        [SerializeField] private UI3DImage _ui3DImage;
        [SerializeField] private FontController _label;
        [SerializeField] private TweenBase _translationTweenStart;
        [SerializeField] private TweenBase _translationTweenTarget;
        [SerializeField] private TweenBase _scalingTweenStart;
        [SerializeField] private TweenBase _scalingTweenTarget;
        [SerializeField] private CanvasGroup _canvasGroup;

        [SerializeField] private ReusableView _reusableView;
        [SerializeField] private ViewShowHideHelper _viewShowHideHelper;
        [SerializeField] protected TweenControllerBase _tweenController;

        private IFlyingObjectViewDelegate _delegate;
        private float _delay;
        private int _index;

        /// <summary>
        /// Prefab values captured in Awake. A null vector means that tween was missing or not
        /// ITargetable, so nothing is restored for it.
        /// </summary>
        private float _originalDuration;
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

            if (_canvasGroup == null)
            {
                _canvasGroup = this.GetOrAddComponent<CanvasGroup>();
            }
            
            // An Image is added only when neither image target is assigned, so a 3D-image prefab
            // gets none.
            if (_image == null && _ui3DImage == null)
            {
                _image = this.GetOrAddComponent<Image>();
            }

            // Only when both are unassigned does one rect-points tween serve as both start and
            // target.
            if ((_translationTweenStart == null) && (_translationTweenTarget == null))
            {
                // we'll default to rect transform points
                _translationTweenStart = this.GetOrAddComponent<TweenRectTranslationPoints>();
                _translationTweenTarget = _translationTweenStart;
            }

            if (_reusableView == null)
                _reusableView = GetComponent<ReusableView>();

            if (_viewShowHideHelper == null)
                _viewShowHideHelper = this.GetOrAddComponent<ViewShowHideHelper>();

            // This subscription routes show-begin events to OnViewShowBegin, and OnDestroy undoes
            // it.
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
        /// Undoes Configure's overrides, so a later config that leaves duration or sizes null gets
        /// the prefab's values and not the previous config's.
        /// </summary>
        public void OnStore()
        {
            RestoreCachedTweenValues();
        }

        public virtual void Configure(FlyingObjectViewConfig viewConfig)
        {
            var config = viewConfig.Config;
            _delegate = viewConfig.Delegate;

            // Scale and rotation are saved and put back after Reset. The world points are
            // therefore converted with the transform as Reset leaves it, while the view keeps its
            // own scale and rotation.
            Vector3 localScale = transform.localScale;
            Quaternion localRotation = transform.localRotation;
            transform.Reset();
            // Held as Vector2, so the z of each converted point is dropped and comes back as 0
            // when assigned to the tweens.
            Vector2 startPosition = transform.InverseTransformPoint(config.startWorldPosition);
            Vector2 targetPosition = transform.InverseTransformPoint(config.targetWorldPosition);
            transform.localScale = localScale;
            transform.localRotation = localRotation;
            
            var translationStart = _translationTweenStart as ITargetable<Vector3>;
            if (translationStart != null) { translationStart.Source = startPosition; }

            var translationEnd = _translationTweenTarget as ITargetable<Vector3>;
            if (translationEnd != null) { translationEnd.Target = targetPosition; }

            var sizeStart = _scalingTweenStart as ITargetable<Vector3>;
            if (sizeStart != null && config.startSize != null) { sizeStart.Source = config.startSize.Value; }

            var sizeEnd = _scalingTweenTarget as ITargetable<Vector3>;
            if (sizeEnd != null && config.targetSize != null) { sizeEnd.Target = config.targetSize.Value; }

            if (config.duration != null)
            {
                _tweenController.DurationInSeconds = config.duration.Value;
            }
            
            if (_image != null && !string.IsNullOrEmpty(config.imageUrl))
            {
                _image.AsyncLoadSprite(config.imageUrl);
            }
            
            if (_ui3DImage != null)
            {
                // The 3D image is set up when either a URL or a prefab name is given.
                if (!string.IsNullOrEmpty(config.imageUrl) || !string.IsNullOrEmpty(config.imagePrefabName))
                {
                    _ui3DImage.Setup(config.imagePrefabName, config.imageUrl, true);
                }
            }
            
            if (!string.IsNullOrEmpty(config.text) && _label != null)
            {
                _label.text = config.text;
            }
            
            // The start size also sets the visible rect's sizeDelta, on the Image if there is one
            // and otherwise on the 3D image, with z dropped.
            if (config.startSize != null)
            {
                if (_image != null)
                    _image.rectTransform.sizeDelta = config.startSize.Value;
                else if (_ui3DImage != null)
                    _ui3DImage.GetComponent<RectTransform>().sizeDelta = config.startSize.Value;
            }

            _index = viewConfig.Index;
            // Staggers several views: delay 0.2 with count 3 gives 0, 0.2 and 0.4 seconds for
            // indices 0, 1 and 2. A single view waits the plain delay.
            _delay = config.count > 1 ? config.delay * _index : config.delay;

            // Stays transparent through the delay, and PlayAfterDelay makes it opaque as the tween
            // starts.
            _canvasGroup.alpha = 0.0f;

            _tweenController.ResetController();
        }

        /// <summary>
        /// Reached through the show/hide helper when the reusable view begins showing.
        /// </summary>
        public void OnViewShowBegin(GameObject view)
        {
            StartCoroutine(PlayAfterDelay(_delay));
        }

        IEnumerator PlayAfterDelay (float delay)
        {
            // A zero or negative delay starts the tween in the same frame.
            if (delay > 0.0f)
                yield return new WaitForSeconds (delay);
            
            _canvasGroup.alpha = 1.0f;
            _tweenController.PlayOneShot(OnAnimationComplete);

            if (_delegate != null)
            {
                _delegate.OnPlayBegan(gameObject);
            }
        }
        
        /// <summary>
        /// Reports the index before hiding, so the controller's progress and completion callbacks
        /// run while the view is still shown.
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
        /// The explicit implementation exposes the MonoBehaviour's gameObject through the
        /// interface.
        /// </summary>
        GameObject IFlyingObjectView.gameObject { get { return gameObject; } }
    }
}

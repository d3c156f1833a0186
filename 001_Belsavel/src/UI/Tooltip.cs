/*
 * Shows a tooltip that follows a target RectTransform, optionally placed to one side of it, stays
 * inside its parent canvas and hides itself in response to touch input. ShowOnView sets the target
 * and direction, makes the tooltip fully transparent and starts the helper's show. Each Update
 * works out an offset from the target, flips it away from canvas edges it collides with, nudges it
 * back inside, and makes the tooltip visible after the first pass. Touch handlers are hooked up
 * while the component is enabled and call Hide according to four flags, with ignore areas exempted
 * from the touch-down checks. Hide calls the helper's hide only once per show; when that hide
 * ends, the tooltip is removed from its manager and destroyed.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.UI
{
    /// <summary>
    /// The CanvasGroup is what lets the tooltip stay invisible (alpha 0) until Update has
    /// positioned it.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class Tooltip : MonoBehaviour, IViewEventSubscriber, IViewHideEndSubscriber
    {
        #region Member Variables

        /// <summary>
        /// Added to the computed side position on every frame.
        /// </summary>
        public Vector2 Offset { get; set; }
        [SerializeField] private bool _hideOnTouchOutside = true;
        /// <summary>
        /// Hides on any touch end, whatever its position and whatever the ignore areas.
        /// </summary>
        [SerializeField] private bool _hideOnTouchUp;
        [SerializeField] private bool _hideOnTouchDown;
        [SerializeField] private bool _hideOnDrag;
        /// <summary>
        /// Compared with the distance between the touch-down position and the current touch
        /// position, in the same units as TouchInput positions.
        /// </summary>
        [SerializeField] private float _dragThreshold = 50f;
        [SerializeField] private ViewShowHideHelper _viewShowHideHelper;

        /// <summary>
        /// Set by Hide and cleared by ShowOnView. While set, Update stops repositioning and further
        /// Hide calls do nothing.
        /// </summary>
        private bool _isHiding;
        /// <summary>
        /// False until the first Update has positioned the tooltip; alpha stays 0 until then.
        /// </summary>
        private bool _hasShown;

        /// <summary>
        /// Set when a touch begins, or in Awake if a touch is already in progress. It is the origin
        /// for the drag distance and for the outside-touch test.
        /// </summary>
        private Vector3 _touchDownPosition = Vector3.zero;

        /// <summary>
        /// A touch-down inside any of these rects skips both touch-down hide checks. Entries are
        /// added and never removed.
        /// </summary>
        private List<RectTransform> _ignoreTouchAreas = new List<RectTransform>();
        /// <summary>
        /// Null means no side placement: the tooltip follows the target offset only by Offset.
        /// </summary>
        private Direction? _direction;
        private RectTransform _targetView;


        private RectTransform _rectTransform;
        private FollowRectTransformUIObject _followBehaviour;
        private Canvas _parentCanvas;
        private CanvasGroup _canvasGroup;
        private ViewManager _parentViewManager;

        private RectTransform RectTransform
        {
            get
            {
                if (_rectTransform == null)
                {
                    _rectTransform = GetComponent<RectTransform>();
                }

                return _rectTransform;
            }
        }

        private FollowRectTransformUIObject FollowBehaviour
        {
            get
            {
                if (_followBehaviour == null)
                {
                    _followBehaviour = this.GetOrAddComponent<FollowRectTransformUIObject>();
                }

                return _followBehaviour;
            }
        }

        private Canvas ParentCanvas
        {
            get
            {
                if (_parentCanvas == null)
                {
                    _parentCanvas = GetComponentInParent<Canvas>();
                }

                return _parentCanvas;
            }
        }

        private CanvasGroup CanvasGroup
        {
            get
            {
                if (_canvasGroup == null)
                {
                    _canvasGroup = this.GetOrAddComponent<CanvasGroup>();
                }

                return _canvasGroup;
            }
        }

        private ViewManager ParentViewManager
        {
            get
            {
                if (_parentViewManager == null)
                {
                    _parentViewManager = ViewManager.GetParentViewManager(transform);
                }

                return _parentViewManager;
            }
        }

        #endregion

        #region Unity Methods
        
        private void Awake()
        {
            if (_viewShowHideHelper == null)
            {
                _viewShowHideHelper = gameObject.GetOrAddComponent<ViewShowHideHelper>();
            }

            SubscribeToViewEvents(this);

            // Records a touch that is already under way, so a drag that began before the tooltip
            // existed is measured from where it started.
            if (TouchInput.IsTouching)
            {
                _touchDownPosition = TouchInput.TouchPosition;
            }
        }

        private void OnEnable()
        {
            // These subscriptions last only while the component is enabled; OnDisable removes
            // them.
            TouchInput.UnvalidatedTouchBegin += OnTouchBegin;
            TouchInput.UnvalidatedTouchMove += OnTouchMove;
            TouchInput.UnvalidatedTouchEnd += OnTouchEnd;
        }

        private void OnDisable()
        {
            TouchInput.UnvalidatedTouchBegin -= OnTouchBegin;
            TouchInput.UnvalidatedTouchMove -= OnTouchMove;
            TouchInput.UnvalidatedTouchEnd -= OnTouchEnd;
        }

        private void Update()
        {
            // Once hiding has started, the tooltip is no longer moved.
            if (_isHiding)
            {
                return;
            }

            var adjustPosition = Vector2.zero;
            var adjustOffset = Vector2.zero;

            if (_direction != null)
            {
                // The canvas scale converts the adjacent position into the follow offset's scale.
                var canvasScale = ParentCanvas.transform.localScale;

                adjustPosition = RectTransform.GetAdjacentPositionInDirection(_targetView, (Direction) _direction);
                // For example, an adjacent position of (100, 0) with canvas scale (0.5, 0.5)
                // becomes (50, 0).
                adjustPosition = new Vector2(adjustPosition.x * canvasScale.x, adjustPosition.y * canvasScale.y);
            }

            var bestPosition = adjustPosition + Offset;
            
            // Sets the candidate offset, then tests the tooltip's rect against the parent canvas
            // rect.
            FollowBehaviour.Offset = bestPosition;

            var collisionResult = RectTransform.TestWorldCollision(ParentCanvas.transform as RectTransform, ref adjustOffset);

            if (collisionResult.HasFlag(RectExtensions.CollisionResult.Bottom) || collisionResult.HasFlag(RectExtensions.CollisionResult.Top))
            {
                // A hit at the top or bottom mirrors the vertical offset; for example, (0, 80)
                // becomes (0, -80), putting the tooltip on the other side of the target.
                bestPosition.y *= -1;
            }

            if (collisionResult.HasFlag(RectExtensions.CollisionResult.Left) || collisionResult.HasFlag(RectExtensions.CollisionResult.Right))
            {
                bestPosition.x *= -1;
            }

            FollowBehaviour.Offset = bestPosition;

            // A second test after the flip fills adjustOffset by reference; that correction is
            // added below to pull the tooltip back inside the canvas.
            collisionResult = RectTransform.TestWorldCollision(ParentCanvas.transform as RectTransform, ref adjustOffset);

            FollowBehaviour.Offset = bestPosition + adjustOffset;

            // Becomes visible only after the first positioning pass, so the tooltip does not
            // appear at an old position.
            if (!_hasShown)
            {
                _hasShown = true;
                CanvasGroup.alpha = 1;
            }
        }

        private void OnDestroy()
        {
            UnsubscribeToViewEvents(this);
        }

        #endregion

        public void ShowOnView(RectTransform targetView, Direction? direction = null)
        {
            // A null target logs an error and destroys the tooltip instead of showing it.
            if (targetView == null)
            {
                Debug.LogError("Attempting to show a tooltip on a null view.");
                Destroy(gameObject);
                return;
            }

            // Clears the hiding flag so a tooltip can be shown again and its Update loop resumes.
            _isHiding = false;
            _direction = direction;
            _targetView = targetView;

            FollowBehaviour.TargetTransform = _targetView;

            _hasShown = false;
            // Kept invisible until Update runs its first placement pass.
            CanvasGroup.alpha = 0;

            // Uses the field directly; Awake has already filled it in.
            _viewShowHideHelper.DoShowView();
        }

        public void Hide()
        {
            // The guard makes sure the helper's hide is requested only once, however many touch
            // handlers fire.
            if (!_isHiding)
            {
                _isHiding = true;
                _viewShowHideHelper.DoHideView();
            }
        }

        /// <summary>
        /// Each area is checked against the touch-down position; duplicates are allowed.
        /// </summary>
        public void AddIgnoreTouchArea(RectTransform rectTransform)
        {
            _ignoreTouchAreas.Add(rectTransform);
        }

        /// <summary>
        /// Overrides all four inspector hide flags at once.
        /// </summary>
        public void SetHideFlags(bool hideOnDrag, bool hideOnTouchDown, bool hideOnTouchUp, bool hideOnTouchOutside)
        {
            _hideOnDrag = hideOnDrag;
            _hideOnTouchDown = hideOnTouchDown;
            _hideOnTouchUp = hideOnTouchUp;
            _hideOnTouchOutside = hideOnTouchOutside;
        }

        #region IViewHideSubscriber

        public void OnViewHideEnd(GameObject view)
        {
            _viewShowHideHelper.ViewDismiss();

            // With no ancestor manager, the tooltip is destroyed without being unregistered.
            if (ParentViewManager != null)
            {
                ParentViewManager.UnmanageView(view);
            }
            Destroy(view);
        }

        private void OnTouchBegin(TouchInput.TouchEventData data)
        {
            // The position comes from TouchInput.TouchPosition, not from data, and
            // IsTouchInIgnoredArea reads this field.
            _touchDownPosition = TouchInput.TouchPosition;

            if (IsTouchInIgnoredArea(data))
            {
                return;
            }

            // Hiding on touch-down takes precedence; the outside check runs only when it is off.
            if (_hideOnTouchDown)
            {
                Hide();
            }
            else if (_hideOnTouchOutside)
            {
                var localPoint = default(Vector2);
                // Converts the touch into the tooltip's local space using the canvas's world
                // camera, so rect.Contains can test it.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(
                    RectTransform, 
                    _touchDownPosition, 
                    ParentCanvas.worldCamera, 
                    out localPoint
                );
                
                if (!RectTransform.rect.Contains(localPoint))
                {
                    Hide();
                }
            }
        }

        private void OnTouchMove(TouchInput.TouchEventData data)
        {
            // For example, with a threshold of 50 and touch-down at (0,0), moving to (30,40) gives
            // a distance of exactly 50 and does not hide; moving to (30,41) hides.
            if (_hideOnDrag && Vector3.Distance(_touchDownPosition, data.TouchPosition) > _dragThreshold)
            {
                Hide();
            }
        }

        private void OnTouchEnd(TouchInput.TouchEventData data)
        {
            if (_hideOnTouchUp)
            {
                Hide();
            }
        }

        private bool IsTouchInIgnoredArea(TouchInput.TouchEventData data)
        {
            // Reused for every area; each conversion overwrites it before the Contains check.
            var localPoint = default(Vector2);

            // Returns at the first area that contains the point; an empty list returns false.
            for (var i = 0; i < _ignoreTouchAreas.Count; ++i)
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(
                    _ignoreTouchAreas[i], 
                    _touchDownPosition, 
                    ParentCanvas.worldCamera, 
                    out localPoint
                );
                
                if (_ignoreTouchAreas[i].rect.Contains(localPoint))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region IViewEventSubscriber

        public void SubscribeToViewEvents(IViewEventSubscriber subscriber)
        {
            // Relies on the field that Awake sets before this is first called from Awake.
            _viewShowHideHelper.Subscribe(subscriber);
        }

        public void UnsubscribeToViewEvents(IViewEventSubscriber subscriber)
        {
            _viewShowHideHelper.Unsubscribe(subscriber);
        }

        #endregion
    }
}

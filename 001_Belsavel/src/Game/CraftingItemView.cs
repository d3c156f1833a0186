/*
 * Drives one cell in a crafting item grid. Configure resets the cell, then reads lock, hidden,
 * ingredient, highlight and badge state from the data source and toggles child views to match.
 * Pointer and drag events are forwarded to the delegate only while the item is unlocked, but a
 * pointer down always asks the delegate for a tooltip. The drag view's local position and scale
 * are captured in Awake and restored by Cleanup and the animations, so the item returns to its
 * home slot after a failed or started craft.
 */
using System;
using System.Collections.Generic;
using Belsavel.GlobalCraftQueue;
using Belsavel.UI;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class CraftingItemViewConfig
    {
        public ICraftingItemViewDelegate Delegate;
        public ICraftingItemViewDataSource DataSource;
    }

    public class CraftingItemView : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IConfigurable<CraftingItemViewConfig>, IDragUIObjectListener {

        /// <summary>
        /// These are the badge kinds a data source can report. Configure shows one badge child for
        /// each kind present, and shows the container whenever the set is non-empty. None has no
        /// child of its own.
        /// </summary>
        public enum BadgeType
        {
            None = 0,
            TimedOrder = 1,
            Order = 2,
            Quest = 3,
            WorldEvent = 4,
            RepairOrderSet = 5,
        }

        #region Editor

        [SerializeField]
        Image _backgrImage = null;
        [SerializeField]
        Image _ingredientsReadyBackgrImage = null;
        [SerializeField]
        Image _ingredientsReadyImage = null;
        [SerializeField]
        Image _lockedImage = null;

        [SerializeField]
        Image _craftImage = null;

        [SerializeField]
        GameObject _lockedView = null;
        [SerializeField]
        GameObject _highlightedView = null;

        [SerializeField]
        GameObject _inTimedOrderView = null;

        [SerializeField]
        GameObject _inRepairOrderSetView = null;

        [SerializeField]
        GameObject _inOrderView = null;

        [SerializeField]
        GameObject _inQuestView = null;

        [SerializeField]
        GameObject _inWorldEventView= null;

        [SerializeField]
        GameObject _badgeContainer = null;

        [SerializeField]
        Image _inWorldEventImage = null;

        [SerializeField]
        DragUIObject _dragView = null;

        [SerializeField]
        CanvasGroup _canvasGroup = null;

        [SerializeField]
        TweenController _craftTweenController = null;
        [SerializeField]
        TweenController _scalingTweenController = null;
        [SerializeField]
        TweenController _translationTweenController = null;

        [SerializeField]
        TweenRectTranslationPoints _tweenRectTranslationPoints = null;

        [SerializeField]
        TweenScale _tweenScale = null;
        /// <summary>
        /// Exposed through ArrowAutoDismissTime for callers. Nothing in this class reads it itself.
        /// </summary>
        [SerializeField]
        float _arrowAutoDismissTime = 2.0f;

        #endregion

        ICraftingItemViewDelegate _delegate;
        ICraftingItemViewDataSource _dataSource;
        /// <summary>
        /// The home position and scale of the drag view, captured once in Awake before any drag or
        /// tween moves it.
        /// </summary>
        Vector2 _startingLocalPosition;
        Vector2 _startingScale;
        bool _isLocked = false;

        #region Internal API methods

        public GameObject DragView
        {
            get
            {
                return _dragView.gameObject;
            }
        }

        public float ArrowAutoDismissTime
        {
            get
            {
                return _arrowAutoDismissTime;
            }
        }

        #endregion

        #region MonoBehaviour lifecycle

        void Awake()
        {
            if (_dragView != null)
            {
                _startingLocalPosition = _dragView.transform.localPosition;
                _startingScale = _dragView.transform.localScale;
            }
        }

        #endregion

        #region IConfigurable implementation

        public void Configure(CraftingItemViewConfig config)
        {
            // Resetting first clears tweens, drag state and the previous delegate and data source,
            // so a reused cell starts from its home position.
            Cleanup();

            _delegate = config.Delegate;
            _dataSource = config.DataSource;
            // The lock state is stored before the hidden check, so a hidden item still blocks
            // input if it is locked.
            _isLocked = _dataSource.IsLocked;

            if (_dataSource.IsHidden)
            {
                // A hidden item keeps whatever child views the previous configuration left active.
                // Its drag view's enabled flag and listener are also left unchanged.
                return;
            }

            _lockedView.SetActive(_isLocked);
            // Exactly one background shows: the ready art when ingredients are ready and the item
            // is unlocked, the locked image when locked, and the plain background otherwise. For
            // example, an item that is locked with its ingredients ready shows only the locked
            // image.
            _ingredientsReadyBackgrImage.gameObject.SetActive(_dataSource.AreIngredientsReady && !_isLocked);
            _ingredientsReadyImage.gameObject.SetActive(_dataSource.AreIngredientsReady && !_isLocked);
            _backgrImage.gameObject.SetActive(!_dataSource.AreIngredientsReady && !_isLocked);
            _lockedImage.gameObject.SetActive(_isLocked);
            _craftImage.AsyncLoadSprite(_dataSource.ImageName);
            // Locked items are drawn at half opacity. This line reads IsLocked from the data
            // source again rather than using the cached flag.
            _craftImage.GetComponent<CanvasGroup>().alpha = !_dataSource.IsLocked ? 1.0f: 0.5f;
            _highlightedView.SetActive(_dataSource.IsHighlighted);

            HashSet<BadgeType> badgeTypes = _dataSource.GetBadgeTypes();
            _badgeContainer.SetActive(badgeTypes.Count > 0);
            _inTimedOrderView.SetActive(badgeTypes.Contains(BadgeType.TimedOrder));
            _inRepairOrderSetView.SetActive(badgeTypes.Contains(BadgeType.RepairOrderSet));
            _inOrderView.SetActive(badgeTypes.Contains(BadgeType.Order));
            _inQuestView.SetActive(badgeTypes.Contains(BadgeType.Quest));
            bool inWorldEvent = badgeTypes.Contains(BadgeType.WorldEvent);
            _inWorldEventView.SetActive(inWorldEvent);
            if (inWorldEvent)
            {
                _inWorldEventImage.AsyncLoadSprite(_dataSource.InWorldEventBadgeImageName);
            }

            _dragView.enabled = !_isLocked;
            _dragView.Listener = this;
        }

        public void SetHighlighted(bool highlighted)
        {
            _highlightedView.SetActive(highlighted);
        }

        #endregion

        #region Clean up

        public void Cleanup()
        {
            _scalingTweenController.ResetController();
            _translationTweenController.ResetController();
            _craftTweenController.ResetController();
            // Places the drag view back at its home position and scale before the delegate and
            // data source are cleared.
            _dragView.Cleanup(false);
            _dragView.transform.localPosition = _startingLocalPosition;
            _dragView.transform.localScale = _startingScale;
            _delegate = null;
            _dataSource = null;
        }

        #endregion

        #region IPointerDownHandler implementation

        public void OnPointerDown(PointerEventData eventData)
        {
            // Press feedback: the highlight and any running scale tween are cleared before
            // anything else happens.
            _highlightedView.SetActive(false);
            _scalingTweenController.ResetController();

             // The tooltip request goes out before the lock check, so locked items still show a
             // tooltip, and the lock state is passed along to the delegate.
             _delegate.ShowTooltip(_dragView.gameObject, null, _isLocked);

             if (_isLocked)
             {
                 return;
             }

             // Unlike the other tween controllers, this one is null-checked, so the craft press
             // tween is optional.
             if (_craftTweenController != null)
             {
                 _craftTweenController.PlayOneShot();
             }

             _delegate.HandlePointerDown(eventData);
        }

        #endregion

        #region IDragUIObjectListener implementation

        public void OnUIObjectBeginDrag(PointerEventData eventData)
        {
            if (_isLocked)
            {
                return;
            }
            _delegate.HandleDragBegin(eventData);
        }

        public void OnUIObjectDrag(PointerEventData eventData)
        {
            if (_isLocked)
            {
                return;
            }
            _delegate.HandleDragUpdated(eventData);
        }

        public void OnUIObjectEndDrag(PointerEventData eventData)
        {
            if (_isLocked)
            {
                return;
            }
            _delegate.HandleDragEnded(eventData);
        }

        #endregion

        #region IPointerUpHandler implementation

        public void OnPointerUp(PointerEventData eventData)
        {
            // A locked item plays no release tween and sends no pointer-up. This matches
            // OnPointerDown, which returns before the press tween for locked items.
            if (_isLocked)
            {
                return;
            }

            if (_craftTweenController != null)
            {
                _craftTweenController.PlayOneShotReverse();
            }

            _delegate.HandlePointerUp(eventData);
        }

        #endregion

        #region Animation

        public void AnimateFailedToCraft(PointerEventData eventData)
        {
            Vector2 localPoint;
            // Converts the screen point into the drag view's parent space using the camera that
            // handled the press.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(_dragView.transform.parent as RectTransform, eventData.position, eventData.pressEventCamera, out localPoint);
            // The snap-back tween runs from the point where the pointer was released, in
            // parent-local space, to the home position. For example, a release 80 units left of
            // home animates the item 80 units to the right.
            _tweenRectTranslationPoints.StartLocalPosition = localPoint;
            _tweenRectTranslationPoints.TargetLocalPosition = _startingLocalPosition;
            _translationTweenController.PlayOneShot();
        }

        public void AnimateBeginCraft()
        {
            // Stopping the snap-back and placing the item at home first keeps the scale pulse from
            // playing at a mid-flight position.
            _translationTweenController.Stop();
            _dragView.transform.localPosition = _startingLocalPosition;
            // The scale tween plays forward, and its completion callback plays it in reverse,
            // which gives a single grow-and-shrink pulse.
            _scalingTweenController.PlayOneShot(RestoreStartedCraft);
        }

        void RestoreStartedCraft()
        {
            _scalingTweenController.PlayOneShotReverse();
        }

        #endregion
    }
}

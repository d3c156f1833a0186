/*
 * Turns TouchInput move, end and cancel events into swipe events on one reused SwipeData. Moves
 * update the data and raise SwipeUpdated. An end raises SwipeEnded if a direction was reached;
 * otherwise it falls through to the cancel path, which raises SwipeCancelled. Both end paths reset
 * the data afterwards, and subclasses can filter events through the two virtual hooks.
 */
using UnityEngine;

namespace Belsavel.InputHandling
{
    public class SwipeHandler : MonoBehaviour
    {
        #region Events
        [System.Serializable]
        public class SwipeEvent : UnityEngine.Events.UnityEvent<SwipeData>
        {
        }

        public SwipeEvent SwipeUpdated = new SwipeEvent();
        public SwipeEvent SwipeCancelled = new SwipeEvent();
        public SwipeEvent SwipeEnded = new SwipeEvent();
        #endregion

        /// <summary>
        /// The same instance goes to every listener and is reset right after the end or cancel
        /// event, so listeners must copy any values they need later.
        /// </summary>
        private SwipeData _swipe = new SwipeData();

        [Range(0, 1000)]
        public float minSwipeDistance = 100.0f;

        protected Vector2 StartPosition
        {
            get
            {
                return _swipe.StartPosition;
            }
        }

        #region Polling / Handling
        /// <summary>
        /// Handlers are tied to enablement; OnDestroy removes them again, which does no harm
        /// because removing an absent delegate from an event does nothing.
        /// </summary>
        void OnEnable()
        {
            TouchInput.TouchMove += HandleTouchMove;
            TouchInput.TouchEnd += HandleTouchEnd;
            TouchInput.TouchCancel += HandleTouchCancel;
        }

        void OnDisable()
        {
            TouchInput.TouchMove -= HandleTouchMove;
            TouchInput.TouchEnd -= HandleTouchEnd;
            TouchInput.TouchCancel -= HandleTouchCancel;
        }

        void OnDestroy()
        {
            TouchInput.TouchMove -= HandleTouchMove;
            TouchInput.TouchEnd -= HandleTouchEnd;
            TouchInput.TouchCancel -= HandleTouchCancel;
        }

        void HandleTouchMove(TouchInput.TouchEventData eventData)
        {
            if (!ShouldHandleTouchEvent(eventData))
                return;

            _swipe.HandleSwipeUpdated(eventData, minSwipeDistance);

            SwipeUpdated.Invoke(_swipe);
        }

        void HandleTouchEnd(TouchInput.TouchEventData eventData)
        {
            if (!ShouldHandleTouchEventEnd(eventData))
                return;

            if (!_swipe.IsValid)
            {
                // An end without a direction is reported as a cancel; the cancel path applies
                // ShouldHandleTouchEvent, not the end hook.
                HandleTouchCancel(eventData);
                return;
            }

            SwipeEnded.Invoke(_swipe);
            _swipe.Reset();
        }

        void HandleTouchCancel(TouchInput.TouchEventData eventData)
        {
            if (!ShouldHandleTouchEvent(eventData))
                return;

            SwipeCancelled.Invoke(_swipe);
            _swipe.Reset();
        }
        #endregion Polling / Handling

        protected virtual bool ShouldHandleTouchEvent(TouchInput.TouchEventData eventData)
        {
            return true;
        }

        protected virtual bool ShouldHandleTouchEventEnd(TouchInput.TouchEventData eventData)
        {
            return true;
        }

    }
}

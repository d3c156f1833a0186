/*
 * Provides two tap components. TapDebouncer runs a tap action only outside a window that starts at
 * the end of the frame of a DebounceManager debounce event and lasts DebounceDelay seconds.
 * TappableObject turns pointer down, drag and up on its collider into tap, hold, hold-drag and
 * tap-end messages, sent by SendMessage to a listener or to itself. With shouldDebounce set, a
 * TouchCoordinator shared by all TappableObjects lets only one object own a press at a time, and
 * it accepts only that object's release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using Belsavel.Core;

namespace Belsavel.InputHandling
{
    public class TapDebouncer : MonoBehaviour
    {
        bool _bouncing;

        void OnEnable()
        {
            Singleton<DebounceManager>.Instance.AddDebounceEvent(OnButtonDebounceEvent);
            // Coroutines stop when the GameObject is deactivated, so a pending EnableTapping may
            // have been lost; restarting it keeps _bouncing from staying true.
            if (_bouncing)
                StartCoroutine(EnableTapping());
        }

        void OnDisable()
        {
            Singleton<DebounceManager>.Instance.RemoveDebounceEvent(OnButtonDebounceEvent);
        }

        void OnButtonDebounceEvent()
        {
            // Both coroutines start together: the flag turns on at the end of this frame and off
            // after DebounceDelay seconds.
            StartCoroutine(DisableTapping());
            StartCoroutine(EnableTapping());
        }

        IEnumerator DisableTapping()
        {
            yield return new WaitForEndOfFrame();
            _bouncing = true;
        }

        IEnumerator EnableTapping()
        {
            yield return new WaitForSeconds(Singleton<DebounceManager>.Instance.DebounceDelay);
            _bouncing = false;
        }

        public void TryTap(System.Action tapAction)
        {
            // With no delay set, the action runs at once and DebounceManager is not told about it.
            if(Singleton<DebounceManager>.Instance.DebounceDelay <= 0.0f)
            {
                tapAction();
                return;
            }

            if (!_bouncing && this.gameObject != null && this.gameObject.activeInHierarchy)
            {
                tapAction();
                Singleton<DebounceManager>.Instance.TouchUp();
            }
        }
    }

    [RequireComponent(typeof(Collider))]
    public class TappableObject : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IBeginDragHandler, IDragHandler
    {
        public static string tapEventPrefix = string.Empty; //used to send a prefixed message because SendMessage doesn't share tappable object namespaces, usefull if need multiple tappable objects for one hierarchial object by executed only those for the focused scene
        public GameObject listener;
        /// <summary>
        /// UpdateHold scales this by 0.001 and compares it with Time.time seconds, so the default
        /// 150 waits 0.15 s before the hold message.
        /// </summary>
        public long milisecondsBeforeHoldTriggers = 150;
        /// <summary>
        /// Static, so setting it silences tap messages from every TappableObject, while press
        /// ownership and hold timing still run.
        /// </summary>
        public static bool disabled = false;
        public bool shouldDebounce = true;

        /// <summary>
        /// Static, so all TappableObjects share one owner slot; while one owns the press, presses
        /// on the others are refused.
        /// </summary>
        static TouchCoordinator _touchCoordinator = new TouchCoordinator();

        public bool IsHolding { get; private set; }

        IEnumerator UpdateHold(float tapStartTime)
        {
            while (!IsHolding)
            {
                // Once a second finger is down, hold detection stops for this press and no hold
                // message is sent.
                if (TouchInput.MultiTouchUntilLifted)
                {
                    StopAllCoroutines();
                    break;
                }
                if (Time.time - tapStartTime > this.milisecondsBeforeHoldTriggers * 0.001f)
                {
                    IsHolding = true;
                    HandleTapHoldStarted();
                }
                yield return null;
            }
        }

        #region Handling Unity Events
        public void OnPointerDown(PointerEventData eventData)
        {
            if (shouldDebounce && !_touchCoordinator.OnTouchDown(this.gameObject))
                return;

            HandleTapStarted();
            IsHolding = false;
            StartCoroutine(UpdateHold(Time.time));
  
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // Cancels pending hold detection, so a drag that starts before the threshold never
            // becomes a hold.
            StopAllCoroutines();

            if (IsHolding)
                HandleTapHoldDragStarted();
        }

        public void OnDrag(PointerEventData eventData)
        {
            
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            StopAllCoroutines();

            // Only the object that owns the press can release it; a refused release sends neither
            // hold-end nor tap-end.
            if (shouldDebounce && !_touchCoordinator.OnTouchUp(this.gameObject))
                return;

            if (IsHolding)
                HandleTapHoldEnded();

            // The tap completes only if the pointer is still over this collider, no drag happened
            // and no multi-touch is active.
            if (IsTouchInsideObject(eventData.pressEventCamera, eventData.position) && !eventData.dragging && !TouchInput.MultiTouchUntilLifted)
                HandleTapEnded();

            IsHolding = false;
        }

        bool IsTouchInsideObject(Camera eventCamera, Vector2 pointerPosition)
        {
            var ray = eventCamera.ScreenPointToRay(new Vector3(pointerPosition.x, pointerPosition.y));
            // RaycastAll reports every collider along the ray, so objects in front do not block
            // the check; only a collider on this exact GameObject counts, not one on its children.
            var hits = Physics.RaycastAll(ray);

            foreach (var h in hits)
            {
                if (h.collider.gameObject == this.gameObject)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion Handling Unity Events

        #region Handling Events
        protected virtual void HandleTapStarted()
        {
            if (!this.enabled || disabled)
                return;

            GameObject obj = this.listener != null ? this.listener : this.gameObject;
            // DontRequireReceiver means a listener without a matching method is ignored without an
            // error.
            obj.SendMessage(tapEventPrefix + "OnObjectTapped", this, SendMessageOptions.DontRequireReceiver);
        }

        protected virtual void HandleTapHoldStarted()
        {
            if (!this.enabled || disabled)
                return;

            GameObject obj = this.listener != null ? this.listener : this.gameObject;
            obj.SendMessage(tapEventPrefix + "OnObjectTapHoldStarted", this, SendMessageOptions.DontRequireReceiver);
        }

        protected virtual void HandleTapHoldDragStarted()
        {
            if (!this.enabled || disabled)
                return;

            GameObject obj = this.listener != null ? this.listener : this.gameObject;
            obj.SendMessage(tapEventPrefix + "OnObjectTapHoldDragStarted", this, SendMessageOptions.DontRequireReceiver);
        }

        protected virtual void HandleTapHoldEnded()
        {
            if (!this.enabled || disabled)
                return;

            GameObject obj = this.listener != null ? this.listener : this.gameObject;
            obj.SendMessage(tapEventPrefix + "OnObjectTapHoldEnded", this, SendMessageOptions.DontRequireReceiver);
        }

        protected virtual void HandleTapEnded()
        {
            if (!this.enabled || disabled)
                return;

            GameObject obj = this.listener != null ? this.listener : this.gameObject;
            obj.SendMessage(tapEventPrefix + "OnObjectTapEnded", this, SendMessageOptions.DontRequireReceiver);
        }
        #endregion
    }
}

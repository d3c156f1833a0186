/*
 * Keeps a button from being pressed again in quick succession. Each click, if no bounce is running
 * and DebounceManager.DebounceDelay is positive, reports TouchUp to the manager. While enabled,
 * the button has OnButtonDebounceEvent registered with the manager. When that event fires, the
 * button turns its persistent (inspector-assigned) onClick listeners off at the end of the frame
 * and back on after DebounceDelay. The runtime listener Debounce, added in Start, is not a
 * persistent listener and so keeps firing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.InputHandling;

namespace Belsavel.UI
{
    [RequireComponent(typeof (UnityEngine.UI.Button))]
    public class ButtonDebouncer : MonoBehaviour
    {
        private UnityEngine.UI.Button _button;
        private bool _bouncing;

        private void Start()
        {
            _button = this.gameObject.GetRequiredComponent<UnityEngine.UI.Button>();
            _button.onClick.AddListener(Debounce);
        }

        private void OnEnable()
        {
            DebounceManager.Instance.AddDebounceEvent(OnButtonDebounceEvent);
            // Coroutines stop when the GameObject is deactivated, so a bounce cut off mid-way is
            // restarted on enable to turn the listeners back on.
            if (_bouncing)
            {
                StartCoroutine(EnableListeners());
            }
        }

        private void OnDisable()
        {
            // Unregisters only when the manager exists.
            if (DebounceManager.IsInstantiated())
            {
                DebounceManager.Instance.RemoveDebounceEvent(OnButtonDebounceEvent);
            }
        }

        private void OnButtonDebounceEvent()
        {
            // Both coroutines start together. The enable one waits DebounceDelay seconds, while
            // the disable one acts at the end of this frame.
            StartCoroutine(DisableListeners());
            StartCoroutine(EnableListeners());
        }

        private IEnumerator DisableListeners()
        {
            yield return new WaitForEndOfFrame();
            for (int i = 0 ; i < _button.onClick.GetPersistentEventCount(); i++)
            {
                _button.onClick.SetPersistentListenerState(i, UnityEventCallState.Off);
            }
            _bouncing = true;
        }

        private IEnumerator EnableListeners()
        {
            yield return new WaitForSeconds(DebounceManager.Instance.DebounceDelay);
            for (int i = 0 ; i < _button.onClick.GetPersistentEventCount(); i++)
            {
                // RuntimeOnly is the call state the listeners are restored to.
                _button.onClick.SetPersistentListenerState(i, UnityEventCallState.RuntimeOnly);
            }
            _bouncing = false;
        }

        private void Debounce()
        {
            // Exit if already debouncing or trying to initialize
            if (!_bouncing 
                && this.gameObject != null 
                && this.gameObject.activeInHierarchy 
                && DebounceManager.Instance.DebounceDelay > 0.0f)
            {
                DebounceManager.Instance.TouchUp();
            }
        }
    }
}

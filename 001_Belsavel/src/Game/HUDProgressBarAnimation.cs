/*
 * Drives a progress bar animator from a four-valued state. Setting State, or enabling the object,
 * restarts a coroutine that waits until the end of the frame. It then fires the trigger named
 * after the state, unless the animator is already in that state.
 */
using System.Collections;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class HUDProgressBarAnimation : MonoBehaviour
    {
        [SerializeField]
        private AnimatorStateMachineAdapter _adapter;

        private HUDProgressBarsAnimationState _state;

        public HUDProgressBarsAnimationState State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
                // Each set restarts the coroutine, so when State is set several times in one frame
                // only the last value is applied.
                Refresh();
            }
        }

        private void OnEnable()
        {
            Refresh();
        }

        private void Refresh()
        {
            // Nothing runs while the object is inactive; OnEnable applies the current state later.
            if (isActiveAndEnabled)
            {
                StopAllCoroutines();
                StartCoroutine(UpdateAnimationAsync());
            }
        }

        private IEnumerator UpdateAnimationAsync()
        {
            yield return new WaitForEndOfFrame();

            switch (State)
            {
                case HUDProgressBarsAnimationState.Idle:
                    {
                        // The trigger fires only when the animator is not already in that state,
                        // which keeps the same animation from restarting.
                        if (!_adapter.IsInState("Idle"))
                        {
                            _adapter.SetTrigger("Idle");
                        }
                        break;
                    }
                case HUDProgressBarsAnimationState.Full:
                    {
                        if (!_adapter.IsInState("Full"))
                        {
                            _adapter.SetTrigger("Full");
                        }
                        break;
                    }
                    case HUDProgressBarsAnimationState.Upgrading:
                    {
                        if (!_adapter.IsInState("Upgrading"))
                        {
                            _adapter.SetTrigger("Upgrading");
                        }
                        break;
                    }
                    case HUDProgressBarsAnimationState.ReadyToCollect:
                    {
                        if (!_adapter.IsInState("ReadyToCollect"))
                        {
                            _adapter.SetTrigger("ReadyToCollect");
                        }
                        break;
                    }
            }
        }
    }
}

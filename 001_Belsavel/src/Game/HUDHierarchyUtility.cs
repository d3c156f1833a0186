/*
 * Moves a HUD view in the scene hierarchy in step with the HUD stack and its animator. A push, pop
 * or removal on the stack updates the reparent stack at once but only marks a move as pending. The
 * hierarchy refresh then waits for the animator: a push is applied when any HUD state is entered,
 * and a pop or removal when any state is exited. Awake registers both the stack listener and the
 * animator callbacks and OnDestroy removes them, so the serialized animator adapter must be
 * assigned.
 */
using Belsavel.Core;
using Belsavel.GameModes;
using Belsavel.UI;
using Belsavel.InputHandling;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class HUDHierarchyUtility : MonoBehaviour
    {
        [SerializeField]
        private AnimatorStateMachineAdapter _animatorAdapter;

        private ViewReparentStackBehaviour _viewReparentStackBehaviour;

        /// <summary>
        /// At most one of the two pending flags is set at a time, because each stack event clears
        /// the other.
        /// </summary>
        private bool _shouldMoveToTop = false;
        private bool _shouldMoveBack = false;
        private void Awake()
        {
            HUDStack.Instance.RegisterListener<HUDStack.State>(OnStackChanged);
            _viewReparentStackBehaviour = gameObject.GetOrAddComponent<ViewReparentStackBehaviour>();
            for(int i = 0; i < HUDStack.State.AllStates.Count; i++)
            {
                HUDStack.State state = HUDStack.State.AllStates[i];
                // Callbacks are added for every HUD state name, so the enter or exit of any state
                // can apply a pending move.
                _animatorAdapter.AddAnimatorStateCallback(state.ToString(), AnimatorStateEventBitmask.StateEnter, OnAnimationStateEntered);
                _animatorAdapter.AddAnimatorStateCallback(state.ToString(), AnimatorStateEventBitmask.StateExit, OnAnimationStateExited);
            }
        }

        private void OnDestroy()
        {
            // The stack may already be gone during teardown, so unregistering is guarded.
            if (HUDStack.IsInstantiated())
            {
                HUDStack.Instance.UnregsiterListener<HUDStack.State>(OnStackChanged);
            }

            for(int i = 0; i < HUDStack.State.AllStates.Count; i++)
            {
                HUDStack.State state = HUDStack.State.AllStates[i];
                _animatorAdapter.RemoveAnimatorStateCallback(state.ToString(), AnimatorStateEventBitmask.StateEnter, OnAnimationStateEntered);
                _animatorAdapter.RemoveAnimatorStateCallback(state.ToString(), AnimatorStateEventBitmask.StateExit, OnAnimationStateExited);
            }
        }

        private void OnStackChanged(ListenerStackActionType action, int index)
        {
            switch (action)
            {
                case ListenerStackActionType.Pop:
                    {
                        _shouldMoveBack = true;
                        _shouldMoveToTop = false;
                        // Pop and Remove are handled the same way: both drop the parent data at
                        // the given index.
                        _viewReparentStackBehaviour.RemoveParentData(index);
                        break;
                    }
                case ListenerStackActionType.Remove:
                    {
                        _shouldMoveBack = true;
                        _shouldMoveToTop = false;
                        _viewReparentStackBehaviour.RemoveParentData(index);
                        break;
                    }
                case ListenerStackActionType.Push:
                    {
                        _shouldMoveToTop = true;
                        _shouldMoveBack = false;
                        // A push records new parent data, but the view is moved only when the
                        // animator enters a state.
                        _viewReparentStackBehaviour.PushParentData();
                        break;
                    }
            }
        }

        private void OnAnimationStateEntered()
        {
            if (_shouldMoveToTop)
            {
                // The flag is cleared first, so later state entries do nothing until the next
                // push.
                _shouldMoveToTop = false;
                _viewReparentStackBehaviour.RefreshInHierarchy();
            }
        }

        private void OnAnimationStateExited()
        {
            if (_shouldMoveBack)
            {
                _shouldMoveBack = false;
                _viewReparentStackBehaviour.RefreshInHierarchy();
            }
        }

    }
}

/*
 * Shows at most one GameObject per visual state: SetState finds the given type's index in
 * stateTypes and activates only the GameObject at that same index in gameObjectsForState. A
 * delegate supplies the initial state and later change notifications. When no delegate is given, a
 * null delegate reports its own type, so unless stateTypes lists that type, every object ends up
 * hidden.
 */
using System;
using UnityEngine;
using TypeReferences;

namespace Belsavel.Game
{
    public class NullVisualStateSwitcherDelegate : IVisualStateSwitcherDelegate
    {
        public void SetStateChangeEvent(Action<Type> callback) { }
        public void ClearStateChangeEvent(Action<Type> callback) { }
        public Type CurrentState { get { return typeof(NullVisualStateSwitcherDelegate); } }
    }


    public class VisualStateSwitcher : MonoBehaviour
    {
        public GameObject[] gameObjectsForState = new GameObject[0];

        [ClassExtends(typeof(StateMachineBehaviour))]
        public ClassTypeReference[] stateTypes;

        private IVisualStateSwitcherDelegate _delegate;

        public void AppVisualStateInitialize(IVisualStateSwitcherDelegate data)
        {
            _delegate = (data != null) ? data : new NullVisualStateSwitcherDelegate();
            SetState(_delegate.CurrentState);
            _delegate.SetStateChangeEvent(HandleStateChanged);
        }

        void OnDestroy()
        {
            if (_delegate != null)
                _delegate.ClearStateChangeEvent(HandleStateChanged);
        }

        private void HandleStateChanged(Type stateType)
        {
            SetState(stateType);
        }

        public void SetState(Type stateType)
        {
            int stateIndex = -1;
            for (int i = 0; i < stateTypes.Length; ++i)
            {
                if (stateTypes[i].Type == stateType)
                {
                    stateIndex = i;
                    break;
                }
            }

            for (int i = 0; i < gameObjectsForState.Length; ++i)
            {
                // An unmatched type leaves stateIndex at -1, so every object is deactivated; with
                // states [A, B] and type B, only index 1 is active.
                bool isActive = i == stateIndex;
                gameObjectsForState[i].SetActive(isActive);
            }
        }
    }
}

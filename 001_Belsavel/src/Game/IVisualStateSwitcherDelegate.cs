/*
 * Reports the current state as a Type, and sets or clears a callback that receives state Types.
 */
using System;

namespace Belsavel.Game
{
    public interface IVisualStateSwitcherDelegate
    {
        Type CurrentState { get; }

        void SetStateChangeEvent(Action<Type> callback);
        void ClearStateChangeEvent(Action<Type> callback);
    }
}

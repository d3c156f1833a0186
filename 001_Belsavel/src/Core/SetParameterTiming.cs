namespace Belsavel.Core
{
    /// <summary>
    /// Describes available timings for modifying parameters in a StateMachine behaviour
    /// </summary>
    public enum SetParameterTiming
    {
        /// <summary>
        /// Same members and order as ActionTiming, so casting between the two keeps the meaning.
        /// </summary>
        OnStateEnter,
        OnStateMachineEnter,
        OnStateExit,
        OnStateMachineExit
    }
}

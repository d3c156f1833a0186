/*
 * Four points in a state's or state machine's lifecycle when an action may run.
 */
namespace Belsavel.CellBoard.NPCs
{
    public enum ActionTiming
    {
        OnStateEnter,
        OnStateMachineEnter,
        OnStateExit,
        OnStateMachineExit
    }
}

/*
 * Four ways an interrupted navigation can be handled: pause, resume, restart, or stop.
 */
namespace Belsavel.CellBoard.NPCs
{
    public enum NavigationInterruptMode
    {
        Pause,
        Resume,
        Restart,
        Stop
    }
}

/*
 * Animation states for HUD progress bars: idle, full, upgrading, ready to collect.
 */
namespace Belsavel.Game
{
    public enum HUDProgressBarsAnimationState
    {
        Idle,
        Full,
        Upgrading,
        ReadyToCollect
    }
}

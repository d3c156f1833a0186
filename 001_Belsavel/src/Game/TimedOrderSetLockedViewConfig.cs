/*
 * Bundles unlock level, a level-reached flag and the dismiss delegate.
 */
namespace Belsavel.Game
{
    public struct TimedOrderSetLockedViewConfig
    {
        public int UnlockLevel;
        public ITimedOrderSetLockedViewDelegate Delegate;
        public bool ReachedLevelRequirement;
    }
}

/*
 * Carries a single image name for a cooldown item view.
 */
namespace Belsavel.Game
{
    public struct TimedOrderSetCooldownItemViewConfig
    {
        public string ImageName;
    }
}

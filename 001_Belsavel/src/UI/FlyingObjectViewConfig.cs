/*
 * Bundles what one flying view needs: shared config, its index, callbacks.
 */
using Belsavel.Rewards.FlyingObject;

namespace Belsavel.UI
{
    public class FlyingObjectViewConfig
    {
        public IFlyingObjectConfig Config;

        public int Index;

        public IFlyingObjectViewDelegate Delegate;
    }
}

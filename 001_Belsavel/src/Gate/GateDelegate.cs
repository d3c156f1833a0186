/*
 * Base for the strategy GateManager consults to decide gate reachability, passing and cost.
 */
using Belsavel.Core;

namespace Belsavel.Gate
{
    public abstract class GateDelegate
    {
        public abstract void SetupGateChecker();
        public abstract void DestroyGateChecker();

        public abstract bool CanReachGate(IGate gate);
        public abstract bool HasPassedGate(IGate gate);
        public abstract bool IsLockedByGate(int sourceId);

        /// <summary>
        /// By default the favor cost is the gate's full RequiredGems. GateManager checks this cost
        /// against the favor balance and spends it.
        /// </summary>
        public virtual int ProratedCostForGate(IGate gate)
        {
            return gate.RequiredGems;
        }

        /// Called when news message is updated to refresh gate IPs.
        public virtual void NewsUpdated()
        {
        }
    }
}

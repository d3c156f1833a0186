/*
 * A timed order keyed by string, with item requirements, a coin reward, and fulfilled and
 * ready-to-deliver flags.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
    public interface IAppTimedOrder
    {
        bool IsFulfilled { get; }
        bool IsReadyToDeliver { get; }
        List<ItemRequirement> GetRequirements();
        ItemRequirement GetAnyRequirement();
        string Key { get; }
        int CoinReward { get; }
    }
}

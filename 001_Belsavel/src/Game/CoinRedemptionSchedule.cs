/*
 * Exposes the schedule message's int-to-int dictionary, which AppCoinPackage reads as minimum user
 * level to coin redemption basis.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public class CoinRedemptionSchedule : GameContextModel<IntToIntDictionaryMessage, CoinRedemptionSchedule>
    {
        public Dictionary<int, int> Schedule
        {
            get
            {
                return Data.data;
            }
        }
    }
}

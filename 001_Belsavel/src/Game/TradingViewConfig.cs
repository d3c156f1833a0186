/*
 * Holds the trading view delegate as its only field.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public struct TradingViewConfig
    {
        public ITradingViewDelegate viewDelegate;
    }
}

/*
 * Pairs a coin amount with an item id. ItemId is settable by any code, but CoinAmount is settable
 * only inside the class, so outside code cannot change it after construction.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;



namespace Belsavel.Events
{
    class SpendCoinsOnItemQuestEvent : IItemMatchable
    {
        public SpendCoinsOnItemQuestEvent()
        {
        }

        public SpendCoinsOnItemQuestEvent( int coinAmount, int itemId )
        {
            CoinAmount = coinAmount;
            ItemId = itemId;
        }

        #region IItemMatchable implementation

            public int ItemId { get; set; }

        #endregion

        public int CoinAmount { get; private set; }

    }
}

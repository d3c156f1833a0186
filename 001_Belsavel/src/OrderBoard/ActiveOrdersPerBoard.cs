/*
 * Keeps active orders grouped by integer board id, as a game context model fed by a per-board
 * dictionary message. The abstract base fixes the message type and the property name. The generic
 * subclass rebuilds its board map from the model's Data whenever the data updates, turning each
 * board's nested message into an ActiveOrders<T>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.OrderBoard
{
    public abstract class ActiveOrdersPerBoard: GameContextModel<UserActiveOrdersPerBoardDictionaryMessage>
    {
        public const string kPropertyName = "ActiveOrdersPerBoard";

        protected ActiveOrdersPerBoard()
        {
        }
    }

    [Serializable]
    public class ActiveOrdersPerBoard<T> : ActiveOrdersPerBoard, IEnumerable<KeyValuePair<int, ActiveOrders<T>>>
        where T : IOrder
    {
        protected Dictionary<int, ActiveOrders<T>> _activeOrdersBoardMap = new Dictionary<int, ActiveOrders<T>>();

        public ActiveOrdersPerBoard()
        {
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<KeyValuePair<int, ActiveOrders<T>>> GetEnumerator()
        {
            return _activeOrdersBoardMap.GetEnumerator();
        }

        /// <summary>
        /// Returns null when no entry exists for the board id.
        /// </summary>
        public ActiveOrders<T> GetActiveOrdersForBoardId(int boardId)
        {
            return _activeOrdersBoardMap.GetValueOrDefault(boardId);
        }

        public bool HasActiveOrdersForBoardId(int boardId)
        {
            return _activeOrdersBoardMap.ContainsKey(boardId);
        }

        /// <summary>
        /// An entry set here lasts only until the next data update, because ReloadData clears the
        /// whole map.
        /// </summary>
        public void SetActiveOrdersForBoardId(int boardId, ActiveOrders<T> activeOrders)
        {
            _activeOrdersBoardMap[boardId] = activeOrders;
        }

        protected override void HandleDataUpdated(UserActiveOrdersPerBoardDictionaryMessage data)
        {
            ReloadData();
        }

        protected void ReloadData()
        {
            // Clearing first drops boards that are missing from the new data instead of keeping
            // stale ones.
            _activeOrdersBoardMap.Clear();

            foreach (var pair in Data.data)
            {
                var boardId = pair.Key;
                var dictionary = pair.Value;

                var activeOrders = new ActiveOrders<T>(dictionary);

                _activeOrdersBoardMap[boardId] = activeOrders;
            }
        }
    }
}

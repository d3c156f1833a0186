/*
 * Holds the user's active orders grouped by board id in a TActiveOrdersPerBoard model.
 * InitGameContextModel creates and registers that model, and it must run before any other method,
 * because they all use it. Lookup and delete by order key scan every board. GetAllActiveOrders
 * flattens every board into a new list. The per-board set is created on demand by
 * GetOrCreateActiveOrdersForBoardId.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;
using System;
using System.Collections.Generic;

namespace Belsavel.OrderBoard
{
    //A basic order system to perform general tasks on Order... meant to be inherited
    public class OrderManagerActiveOrdersPerBoardSystem<TOrder, TActiveOrdersPerBoard> : OrderManagerSystem where TOrder : IOrder where TActiveOrdersPerBoard : ActiveOrdersPerBoard<TOrder>
    {
        protected TActiveOrdersPerBoard _activeOrdersPerBoard;

        public List<TOrder> GetAllActiveOrders()
        {
            var orders = new List<TOrder>();
            foreach (var kvp in _activeOrdersPerBoard)
            {
                var activeOrders = kvp.Value;
                foreach (var kvp2 in activeOrders)
                {
                    orders.Add(kvp2.Value);
                }
            }
            return orders;
        }

        // Get Order with order instance id -- search all boards
        public TOrder GetActiveOrder(string key)
        {
            // A null or empty key returns default. Otherwise the first match found in board
            // enumeration order is returned.
            if (string.IsNullOrEmpty(key))
            {
                return default(TOrder);
            }
            foreach (var kvp in _activeOrdersPerBoard)
            {
                var activeOrders = kvp.Value;
                if (activeOrders != null)
                {
                    var order = activeOrders.GetOrderForKey(key);
                    if (order != null)
                    {
                        return order;
                    }
                }
            }
            return default(TOrder);
        }

        //Give Order Instance ID, doesn't matter which board, will delete from any boards
        public void DeleteActiveOrder(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            foreach (var kvp in _activeOrdersPerBoard)
            {
                var activeOrders = kvp.Value;
                if (activeOrders != null && activeOrders.HasOrderForKey(key))
                {
                    activeOrders.RemoveOrderForKey(key);
                    // Stops after the first board holding the key, so a key present on several
                    // boards is removed from only one of them.
                    return;
                }
            }
        }

        /// <summary>
        /// May return null for a board that has no set yet.
        /// </summary>
        public ActiveOrders<TOrder> GetActiveOrdersForBoardId(int boardId)
        {
            return _activeOrdersPerBoard.GetActiveOrdersForBoardId(boardId);
        }

        /// <summary>
        /// A board with no active orders yet gets an empty set, which later lookups find.
        /// </summary>
        public ActiveOrders<TOrder> GetOrCreateActiveOrdersForBoardId(int boardId)
        {
            // Stored right away, so a second call for the same board returns the same instance.
            ActiveOrders<TOrder> activeOrders = _activeOrdersPerBoard.GetActiveOrdersForBoardId(boardId);
            if (activeOrders == null)
            {
                activeOrders = new ActiveOrders<TOrder>();
                _activeOrdersPerBoard.SetActiveOrdersForBoardId(boardId, activeOrders);
            }
            return activeOrders;
        }

        public override void InitGameContextModel(IGameContextController gcController, UnityEngine.MonoBehaviour parent)
        {
            // CreateInstance needs a parameterless constructor. The property name, optional flag
            // and user cache type are set before the model is registered.
            _activeOrdersPerBoard = Activator.CreateInstance<TActiveOrdersPerBoard>();
            _activeOrdersPerBoard.PropertyName = "ActiveOrdersPerBoard";
            _activeOrdersPerBoard.Optional = true;
            _activeOrdersPerBoard.CacheType = CacheDataType.User;
            _activeOrdersPerBoard.InitGameContextModel(gcController);
        }
    }
}

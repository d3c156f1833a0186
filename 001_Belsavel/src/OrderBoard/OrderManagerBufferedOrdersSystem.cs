/*
 * Wraps a TBufferedOrders model holding orders that wait to become active, keyed by order hash.
 * Nearly every method passes straight through to that model. InitGameContextModel creates and
 * configures the model and must run before any other call.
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
    public class OrderManagerBufferedOrdersSystem<TOrder, TBufferedOrders> : OrderManagerSystem where TOrder : IOrder where TBufferedOrders : BufferedOrders<TOrder>
    {
        protected TBufferedOrders _bufferedOrders;

        /// <summary>
        /// Returns an enumerator over the model's live values, not a copy.
        /// </summary>
        public IEnumerator<TOrder> GetAllBufferedOrders()
        {
            return _bufferedOrders.Values.GetEnumerator();
        }

        // Get Order with order instance id
        public TOrder GetBufferedOrder(string key)
        {
            // A null or empty key returns default without querying the model.
            if (string.IsNullOrEmpty(key))
            {
                return default(TOrder);
            }
            return _bufferedOrders.GetOrderForKey(key);
        }

        public bool AddOrderToBuffer(TOrder order)
        {
            return _bufferedOrders.AddOrderToBuffer(order);
        }
        public bool HasOrderForKey(string key)
        {
            return _bufferedOrders.HasOrderForKey(key);
        }

        public bool RemoveOrderForKey(string key)
        {
            return _bufferedOrders.RemoveOrderForKey(key);
        }

        public void RemoveAllBufferedOrders()
        {
            // Removes every buffered order at once.
            _bufferedOrders.Clear();
        }

        public override void InitGameContextModel(IGameContextController gcController, UnityEngine.MonoBehaviour parent)
        {
            // Configured the same way as the active-orders model, but under the property name
            // BufferedOrders.
            _bufferedOrders = Activator.CreateInstance<TBufferedOrders>();
            _bufferedOrders.PropertyName = "BufferedOrders";
            _bufferedOrders.Optional = true;
            _bufferedOrders.CacheType = CacheDataType.User;
            _bufferedOrders.InitGameContextModel(gcController);
        }
    }
}

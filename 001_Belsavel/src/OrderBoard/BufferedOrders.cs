/*
 * Buffers orders keyed by the hash of their base order message, as a game context model fed by a
 * buffered-orders message. Each data update clears the buffer and rebuilds it through
 * OrderFactory. Callers can also add, look up, remove and clear orders directly, and enumerate the
 * live map or its values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.OrderBoard
{
    public abstract class BufferedOrders : GameContextModel<UserBufferedOrdersMessage>
    {
        public const string kPropertyName = "BufferedOrders";

        protected BufferedOrders()
        {
        }
    }

    public class BufferedOrders<T> : BufferedOrders, IEnumerable<KeyValuePair<string, T>> where T : IOrder
    {
        protected Dictionary<string, T> _bufferedOrderMap = new Dictionary<string, T>();

        public BufferedOrders()
        {
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<KeyValuePair<string, T>> GetEnumerator()
        {
            return _bufferedOrderMap.GetEnumerator();
        }

        /// <summary>
        /// Exposes the map's own value collection, so it reflects later adds and removals.
        /// </summary>
        public Dictionary<string, T>.ValueCollection Values
        {
            get { return _bufferedOrderMap.Values; }
        }

        /// <summary>
        /// Returns false and keeps the existing order when an order with the same hash is already
        /// buffered.
        /// </summary>
        public bool AddOrderToBuffer(T order)
        {
            var key = order.BaseOrder.hash;

            if (HasOrderForKey(key))
                return false;

            _bufferedOrderMap[key] = order;

            return true;
        }

        public bool HasOrderForKey(string key)
        {
            return _bufferedOrderMap.ContainsKey(key);
        }

        public T GetOrderForKey(string key)
        {
            return _bufferedOrderMap.GetValueOrDefault(key);
        }

        public bool RemoveOrderForKey(string key)
        {
            return _bufferedOrderMap.Remove(key);
        }

        public void Clear()
        {
            _bufferedOrderMap.Clear();
        }

        protected override void HandleDataUpdated(UserBufferedOrdersMessage data)
        {
            ReloadData();
        }

        protected void ReloadData()
        {
            _bufferedOrderMap.Clear();

            // A failed cast ends the loop and a null order returns from the method, so in both
            // cases the orders already added stay and the rest are skipped. A later order with a
            // repeated hash overwrites the earlier one.
            foreach (var pair in Data.BufferedOrders)
            {
                var value = pair;
                T order;
                try
                {
                    order = (T) OrderFactory.MakeOrder(value);
                }
                catch (InvalidCastException)
                {
                    break;
                }

                if (order == null)
                    return;

                _bufferedOrderMap[order.BaseOrder.hash] = order;
            }
        }
    }
}

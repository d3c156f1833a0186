/*
 * Holds the active orders of one board as a string-keyed map of typed orders, built from a
 * dictionary message through OrderFactory and then read and edited by key. A null message gives an
 * empty map, and enumeration yields the live key and order pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;

namespace Belsavel.OrderBoard
{
    public class ActiveOrders<T> : IEnumerable<KeyValuePair<string, T>> where T : IOrder
    {
        protected Dictionary<string, T> _activeOrdersMap = new Dictionary<string, T>();

        public ActiveOrders()
        {
        }

        public ActiveOrders(ActiveOrdersDictionaryMessage dictionaryMessage)
        {
            _activeOrdersMap = new Dictionary<string, T>();

            if (dictionaryMessage == null)
                return;

            // Each message value goes through the global order factory. A result that is not a T
            // throws InvalidCastException, which ends the loop, so entries already added stay and
            // the rest are skipped.
            foreach (var pair in dictionaryMessage.data)
            {
                var key = pair.Key;
                var value = pair.Value;

                T order;
                try
                {
                    order = (T) OrderFactory.MakeOrder(value);
                }
                catch (InvalidCastException)
                {
                    break;
                }

                _activeOrdersMap[key] = order;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<KeyValuePair<string, T>> GetEnumerator()
        {
            return _activeOrdersMap.GetEnumerator();
        }

        /// <summary>
        /// Returns default(T) when the key is absent, which is null for reference types.
        /// </summary>
        public T GetOrderForKey(string key)
        {
            return _activeOrdersMap.GetValueOrDefault(key);
        }

        public bool HasOrderForKey(string key)
        {
            return _activeOrdersMap.ContainsKey(key);
        }

        public void SetOrderForKey(string key, T order)
        {
            _activeOrdersMap[key] = order;
        }

        public void RemoveOrderForKey(string key)
        {
            _activeOrdersMap.Remove(key);
        }
    }
}

/*
 * Repeats the queued-subscription event for handlers that take one, two or three arguments. Each
 * Invoke passes the same arguments to every live handler whose IsInvalid check is false. Invoke
 * runs in three phases: it calls the live handlers, folds in the pending additions, then removes
 * the pending deletions. A handler added during a call first runs on the next Invoke.
 */
using System;
using System.Collections.Generic;
namespace Belsavel.Core
{
    // A version of EventHandler that supports action while iterating safely(can use -= +=)
    public class S8Event<T> : S8EventBase
    {
        /// <summary>
        /// Live handlers; only Invoke and the operators outside an invocation change it.
        /// </summary>
        private HashSet<Action<T>> _handlerSet = new HashSet<Action<T>>();
        /// <summary>
        /// Handlers subscribed during Invoke; Invoke also uses it as a holding area when handlers
        /// that fail the check must be filtered out.
        /// </summary>
        private HashSet<Action<T>> _pendingAddHanlders = new HashSet<Action<T>>();
        /// <summary>
        /// Handlers unsubscribed during Invoke. They leave the live set only after the call loop,
        /// so one not yet reached in the loop is still called in that pass.
        /// </summary>
        private HashSet<Action<T>> _pendingDeleteHandlers = new HashSet<Action<T>>();

        /// <summary>
        /// Set only for the span of Invoke; + and - read it to choose between editing the live set
        /// and queuing.
        /// </summary>
        private bool _isInvoking = false;

        public void Invoke(T obj)
        {
            _isInvoking = true;
            bool changeDetected = false;
            // Enumerates the live set directly. The _isInvoking flag keeps + and - from modifying
            // the set mid-loop, which would make the HashSet enumerator throw.
            var enumerator = _handlerSet.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (!enumerator.Current.IsInvalid())
                {
                    enumerator.Current(obj);
                }
                else
                {
                    changeDetected = true;
                }
            }
            if (changeDetected)
            {
                // Example: the live set holds a, b and c, and b fails the check. All three move to
                // pending add and the live set empties. The pass below adds back a and c, along
                // with any handlers subscribed during the loop.
                _pendingAddHanlders.UnionWith(_handlerSet);
                _handlerSet.Clear();
            }

            enumerator = _pendingAddHanlders.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (!enumerator.Current.IsInvalid())
                {
                    _handlerSet.Add(enumerator.Current);
                }
            }
            _pendingAddHanlders.Clear();
            // Deletions are applied after additions. Because + and - each clear the handler from
            // the opposite pending set, only the last of several calls for one handler during an
            // Invoke takes effect.
            enumerator = _pendingDeleteHandlers.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current != null)
                {
                    _handlerSet.Remove(enumerator.Current);
                }
            }
            _pendingDeleteHandlers.Clear();
            _isInvoking = false;
        }

        /// <summary>
        /// Outside Invoke this adds directly. During Invoke, a handler queued for deletion is
        /// unqueued and queued for addition, so it is subscribed once the loop finishes.
        /// </summary>
        public static S8Event<T> operator +(S8Event<T> eventInstance, Action<T> handler)
        {
            if (!eventInstance._isInvoking)
            {
                eventInstance._handlerSet.Add(handler);
            }
            else
            {
                eventInstance._pendingDeleteHandlers.Remove(handler);
                eventInstance._pendingAddHanlders.Add(handler);
            }
            return eventInstance;
        }

        /// <summary>
        /// Mirrors +: during Invoke it cancels a queued addition and queues a deletion. Removing a
        /// handler that was never added has no effect.
        /// </summary>
        public static S8Event<T> operator -(S8Event<T> eventInstance, Action<T> handler)
        {
            if (!eventInstance._isInvoking)
            {
                eventInstance._handlerSet.Remove(handler);
            }
            else
            {
                eventInstance._pendingAddHanlders.Remove(handler);
                eventInstance._pendingDeleteHandlers.Add(handler);
            }
            return eventInstance;
        }
    }

    // A version of EventHandler that supports action while iterating safely(can use -= +=)
    public class S8Event<T1, T2> : S8EventBase
    {
        private HashSet<Action<T1, T2>> _handlerSet = new HashSet<Action<T1, T2>>();
        private HashSet<Action<T1, T2>> _pendingAddHanlders = new HashSet<Action<T1, T2>>();
        private HashSet<Action<T1, T2>> _pendingDeleteHandlers = new HashSet<Action<T1, T2>>();

        private bool _isInvoking = false;

        /// <summary>
        /// Runs the same three phases as the one-argument version, passing both arguments to each
        /// handler.
        /// </summary>
        public void Invoke(T1 obj1, T2 obj2)
        {
            _isInvoking = true;
            bool changeDetected = false;
            var enumerator = _handlerSet.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (!enumerator.Current.IsInvalid())
                {
                    enumerator.Current(obj1, obj2);
                }
                else
                {
                    changeDetected = true;
                }
            }
            if (changeDetected)
            {
                _pendingAddHanlders.UnionWith(_handlerSet);
                _handlerSet.Clear();
            }
            enumerator = _pendingAddHanlders.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (!enumerator.Current.IsInvalid())
                {
                    _handlerSet.Add(enumerator.Current);
                }
            }
            _pendingAddHanlders.Clear();
            enumerator = _pendingDeleteHandlers.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current != null)
                {
                    _handlerSet.Remove(enumerator.Current);
                }
            }
            _pendingDeleteHandlers.Clear();
            _isInvoking = false;
        }

        public static S8Event<T1, T2> operator +(S8Event<T1, T2> eventInstance, Action<T1, T2> handler)
        {
            if (!eventInstance._isInvoking)
            {
                eventInstance._handlerSet.Add(handler);
            }
            else
            {
                eventInstance._pendingDeleteHandlers.Remove(handler);
                eventInstance._pendingAddHanlders.Add(handler);
            }
            return eventInstance;
        }

        public static S8Event<T1, T2> operator -(S8Event<T1, T2> eventInstance, Action<T1, T2> handler)
        {
            if (!eventInstance._isInvoking)
            {
                eventInstance._handlerSet.Remove(handler);
            }
            else
            {
                eventInstance._pendingAddHanlders.Remove(handler);
                // Queuing the deletion instead of removing it at once keeps the two-argument
                // loop's enumerator valid.
                eventInstance._pendingDeleteHandlers.Add(handler);
            }
            return eventInstance;
        }

    }

    // A version of EventHandler that supports action while iterating safely(can use -= +=)
    public class S8Event<T1, T2, T3> : S8EventBase
    {
        private HashSet<Action<T1, T2, T3>> _handlerSet = new HashSet<Action<T1, T2, T3>>();
        private HashSet<Action<T1, T2, T3>> _pendingAddHanlders = new HashSet<Action<T1, T2, T3>>();
        private HashSet<Action<T1, T2, T3>> _pendingDeleteHandlers = new HashSet<Action<T1, T2, T3>>();

        private bool _isInvoking = false;

        /// <summary>
        /// Runs the same three phases again, with three arguments passed to each handler.
        /// </summary>
        public void Invoke(T1 obj1, T2 obj2, T3 obj3)
        {
            _isInvoking = true;
            bool changeDetected = false;
            var enumerator = _handlerSet.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (!enumerator.Current.IsInvalid())
                {
                    enumerator.Current(obj1, obj2, obj3);
                }
                else
                {
                    changeDetected = true;
                }
            }
            if (changeDetected)
            {
                _pendingAddHanlders.UnionWith(_handlerSet);
                _handlerSet.Clear();
            }
            enumerator = _pendingAddHanlders.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (!enumerator.Current.IsInvalid())
                {
                    _handlerSet.Add(enumerator.Current);
                }
            }
            _pendingAddHanlders.Clear();
            enumerator = _pendingDeleteHandlers.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current != null)
                {
                    _handlerSet.Remove(enumerator.Current);
                }
            }
            _pendingDeleteHandlers.Clear();
            _isInvoking = false;
        }

        public static S8Event<T1, T2, T3> operator +(S8Event<T1, T2, T3> eventInstance, Action<T1, T2, T3> handler)
        {
            if (!eventInstance._isInvoking)
            {
                eventInstance._handlerSet.Add(handler);
            }
            else
            {
                eventInstance._pendingDeleteHandlers.Remove(handler);
                eventInstance._pendingAddHanlders.Add(handler);
            }
            return eventInstance;
        }

        public static S8Event<T1, T2, T3> operator -(S8Event<T1, T2, T3> eventInstance, Action<T1, T2, T3> handler)
        {
            if (!eventInstance._isInvoking)
            {
                eventInstance._handlerSet.Remove(handler);
            }
            else
            {
                eventInstance._pendingAddHanlders.Remove(handler);
                eventInstance._pendingDeleteHandlers.Add(handler);
            }
            return eventInstance;
        }
    }
}

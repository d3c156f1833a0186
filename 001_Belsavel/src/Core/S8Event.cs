/*
 * Provides a parameterless event whose handlers can subscribe or unsubscribe through + and - even
 * while Invoke is running over them. Outside an invocation, + and - edit the live handler set
 * directly. During one, they are queued in pending add and delete sets, and Invoke merges these
 * into the live set after its call loop. S8EventBase is the common base of this type and its
 * generic variants.
 */
using System;
using System.Collections.Generic;
namespace Belsavel.Core
{
    public abstract class S8EventBase
    {
        /// <summary>
        /// The protected constructor means only derived event types can be created from the base.
        /// </summary>
        protected S8EventBase() { }
    }
    // A version of EventHandler that supports action while iterating safely(can use -= +=)
    public class S8Event : S8EventBase
    {
        /// <summary>
        /// A set, so subscribing the same delegate twice keeps one copy that runs once per Invoke;
        /// HashSet promises no call order.
        /// </summary>
        private HashSet<Action> _handlerSet = new HashSet<Action>();
        private HashSet<Action> _pendingAddHanlders = new HashSet<Action>();
        private HashSet<Action> _pendingDeleteHandlers = new HashSet<Action>();
        private bool _isInvoking = false;

        public void Invoke()
        {
            // While this flag is set, + and - only touch the pending sets, which keeps the live
            // set unchanged during the enumeration below.
            _isInvoking = true;
            bool changeDetected = false;
            var enumerator = _handlerSet.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (!enumerator.Current.IsInvalid())
                {
                    enumerator.Current();
                }
                else
                {
                    changeDetected = true;
                }
            }
            // If any handler failed the IsInvalid check, the whole live set is moved into the
            // pending add set and cleared. The re-add pass below then keeps only the handlers that
            // pass the check.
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

        /// <summary>
        /// eventInstance must not be null, since its fields are read first; the same instance is
        /// returned so that += assigns it back to itself.
        /// </summary>
        public static S8Event operator +(S8Event eventInstance, Action handler)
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

        public static S8Event operator -(S8Event eventInstance, Action handler)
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

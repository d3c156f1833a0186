using System;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// A stack that tells its listeners of each push, pop and removal, with the index the entry
    /// had in the stack (0 is the bottom).
    /// </summary>
    public class ListenerStack<T> where T : class
    {
        private readonly List<T> _items = new List<T>();

        public event Action<ListenerStackActionType, int> OnStackChanged = delegate { };

        /// <summary>
        /// The entries from the bottom up; the stack's own list.
        /// </summary>
        public List<T> ItemList
        {
            get { return _items; }
        }

        /// <summary>
        /// The top entry, or null when the stack is empty.
        /// </summary>
        public T Peek()
        {
            return _items.Count > 0 ? _items[_items.Count - 1] : null;
        }

        /// <summary>
        /// Replaces the entries with the given ones, bottom first, telling of each push.
        /// </summary>
        public void Initialize(IEnumerable<T> items)
        {
            Clear();
            foreach (T item in items)
            {
                Push(item);
            }
        }

        /// <summary>
        /// Empties the stack without telling the listeners: the HUD resets its stacks while it still listens, as it
        /// goes, and its listeners read the top entry.
        /// </summary>
        public void Clear()
        {
            _items.Clear();
        }

        public void Push(T item)
        {
            _items.Add(item);
            OnStackChanged(ListenerStackActionType.Push, _items.Count - 1);
        }

        /// <summary>
        /// Takes the entry out wherever it is: from the top it is a pop. Returns null when the
        /// entry is not in the stack.
        /// </summary>
        public T Remove(T item)
        {
            int index = _items.LastIndexOf(item);
            if (index < 0)
            {
                return null;
            }
            _items.RemoveAt(index);
            OnStackChanged(index == _items.Count ? ListenerStackActionType.Pop : ListenerStackActionType.Remove, index);
            return item;
        }
    }
}

/*
 * Keeps a list of poolable view controllers sized to a delegate's PoolCount. Refresh walks the
 * list from the end: entries whose index is below the count are reconfigured and refreshed, and
 * the rest are dismissed and removed. It then creates and presents new controllers for any missing
 * indices. Clear dismisses every controller and empties the list. Enumeration goes through
 * ViewControllerPoolEnumerator over the live list.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Belsavel.UI
{
    public class ViewControllerPool<T> : IEnumerable where T : IPoolableViewController
    {
        #region Member Variables
        
        /// <summary>
        /// Supplies the target count and configures and creates controllers by index.
        /// </summary>
        private IViewControllerPoolDelegate<T> _delegate;
        private List<T> _viewControllers = new List<T>();
        
        public ViewControllerPool(IViewControllerPoolDelegate<T> inDelegate)
        {
            _delegate = inDelegate;
        }
        
        public int Count
        {
            get
            {
                return _viewControllers.Count;
            }
        }
        
        public IEnumerator GetEnumerator()
        {
            return new ViewControllerPoolEnumerator<T>(_viewControllers);
        }
        
        /// <summary>
        /// An index out of range logs an error and returns default(T), which is null for reference
        /// types.
        /// </summary>
        public T this[int index]
        {
            get
            {
                if (_viewControllers.Count > index && index >= 0)
                {
                    return _viewControllers[index];
                }
                else
                {
                    UnityEngine.Debug.LogError("Attempting to access an invalid ViewController index in the ViewControllerPool.");
                    return default(T);
                }
            }
        }
        #endregion

        #region Public Functions
        
        public void Refresh()
        {
            // Walks backwards so that removing entries from the tail does not shift indices that
            // have not been visited. For example, with 5 controllers and PoolCount 3, indices 4
            // and 3 are dismissed and removed, and 2 to 0 are configured and refreshed.
            for (int i = _viewControllers.Count - 1; i >= 0; --i)
            {
                T viewController = _viewControllers[i];
                // PoolCount is read again on every iteration.
                if (i < _delegate.PoolCount)
                {
                    _delegate.ConfigurePoolableViewController(viewController, i);
                    viewController.Refresh();
                }
                else
                {
                    viewController.Dismiss();
                    // Removes by value, after Dismiss.
                    _viewControllers.Remove(viewController);
                }
            }
            
            // Fills the gap up to PoolCount. For example, with 1 controller and PoolCount 3,
            // indices 1 and 2 are created, and each is presented before it is added.
            for (int i = _viewControllers.Count; i < _delegate.PoolCount; ++i)
            {
                T viewController = _delegate.MakePoolableViewController(i);
                viewController.Present();
                
                _viewControllers.Add(viewController);
            }
        }

        public void Clear()
        {
            foreach (var viewController in _viewControllers)
            {
                viewController.Dismiss();
            }
            
            // The list is emptied only after every controller has been dismissed.
            _viewControllers.Clear();
        }
        
        #endregion
    }
    
    // Connects the view controller pool to the collection enumeration logic.
    public class ViewControllerPoolEnumerator<T> : IEnumerator
    {
        #region Member Variables
        
        /// <summary>
        /// This is the pool's own list, not a copy, so changes to the pool are visible during
        /// enumeration.
        /// </summary>
        private List<T> _viewControllers;
        
        // This is what tells us where we are through the list
        private int _position = -1;
        
        public ViewControllerPoolEnumerator(List<T> viewControllers)
        {
            _viewControllers = viewControllers;
        }
        
        #endregion
        
        #region Public Functions
        
        public bool MoveNext()
        {
            // The position starts at -1, so the first MoveNext moves to index 0.
            _position++;
            
            return (_position < _viewControllers.Count);
        }
        
        public void Reset()
        {
            _position = -1;
        }
        
        public object Current
        {
            get
            {
                try
                {
                    // Reads at the current position; before the first MoveNext or after the end,
                    // the position is outside the list.
                    return _viewControllers[_position];
                }
                catch (IndexOutOfRangeException)
                {
                    throw new InvalidOperationException();
                }
            }
        }
        
        #endregion
    }
}

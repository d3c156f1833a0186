/*
 * A coroutine yield object that keeps a coroutine waiting while any IInitializable in the given
 * list is neither initialized nor failed. On each step it removes finished entries from that same
 * list, so the caller's list shrinks too.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Core.Initialization
{
    public class WaitForInitialization: System.Collections.IEnumerator
    {
        public WaitForInitialization(List<IInitializable> initializables)
        {
            _initializables = initializables;
        }

        #region IEnumerator implementation

        public bool MoveNext()
        {
            // Remove initializables that have finished
            for (int i = _initializables.Count - 1; i >= 0; i --)
            {
                // Walking from the end lets RemoveAt drop entries without skipping the one that
                // follows.
                if (_initializables[i].IsInitialized || _initializables[i].InitializedFailed)
                {
                    _initializables.RemoveAt(i);
                }
            }
            
            return !_initializables.IsEmpty();
        }

        public void Reset()
        {
        }

        public object Current
        {
            get
            {
                // Null means the waiting coroutine simply checks again on the next frame.
                return null;
            }
        }

        #endregion

        private List<IInitializable> _initializables;
    }
}

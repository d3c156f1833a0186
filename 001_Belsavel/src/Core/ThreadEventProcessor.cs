using System;
using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// Runs actions queued from worker threads on the main thread, in queue order, at the next
    /// Update. Take Instance on the main thread before starting the worker.
    /// </summary>
    public class ThreadEventProcessor : Singleton<ThreadEventProcessor>
    {
        private Queue<Action> _actions = new Queue<Action>();

        /// <summary>
        /// Safe to call from any thread.
        /// </summary>
        public void AddAction(Action action)
        {
            lock (_actions)
            {
                _actions.Enqueue(action);
            }
        }

        void Update()
        {
            while (true)
            {
                Action action;
                lock (_actions)
                {
                    if (_actions.Count == 0)
                    {
                        return;
                    }
                    action = _actions.Dequeue();
                }
                action();
            }
        }
    }
}

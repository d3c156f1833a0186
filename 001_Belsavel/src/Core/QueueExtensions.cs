/*
 * Adds an emptiness check to generic queues, true exactly when Count is zero.
 */
using System.Collections.Generic;
using System.Collections;

namespace Belsavel.Core {
    public static class QueueExtensions {
        public static bool IsEmpty<T>(this Queue<T> queue) {
            return queue.Count == 0;
        }
    }
}

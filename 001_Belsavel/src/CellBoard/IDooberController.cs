/*
 * Manages a set of IDoober objects: adding them, collecting one or the next, removing all,
 * refreshing their container, and cleanup.
 */
using UnityEngine;

namespace Belsavel.CellBoard
{
    public interface IDooberController
    {
        void Add(IDoober doober);
        void RemoveAll();
        void Collect(IDoober doober);
        void CollectNext();
        void RefreshContainer(Transform container);
        void Cleanup();
    }
}

using UnityEngine;
using Belsavel.CellBoard;

namespace Belsavel.Core.MeshMerge
{
    /// <summary>
    /// We do this to make sure cells can get optimized regardless of their underlying structure.  For cases where the
    /// item is loaded after the instantiation of the cell (most of the shared items loaded from prefabs). Trying to do a
    /// GetComponentInChildren() will succeed, but the item will not be loaded. This causes the mesh merger to start
    /// again using placeholder items.
    /// </summary>
    public class MeshMergeControllerCell : MeshMergeControllerBase
    {
        /// <summary>
        /// Kept so the loaded event can be unsubscribed in HandleOnDestroy; reading
        /// cellComponent.item again later could return a different item.
        /// </summary>
        private CellItem _cellItemReference;

        protected override void HandleAwake()
        {
            var cellComponent = gameObject.GetRequiredComponent<Cell>();
            _cellItemReference = cellComponent.item;
            // While the item is still loading, Target is not set yet; merging now would pick up
            // the placeholder item instead of the loaded one.
            if (_cellItemReference.IsLoadingItem)
            {
                _cellItemReference.CellItemLoaded += HandleCellItemLoaded;
            }
            else
            {
                HandleCellItemLoaded();
            }
        }

        protected override void HandleOnDestroy()
        {
            _cellItemReference.CellItemLoaded -= HandleCellItemLoaded;
            base.HandleOnDestroy();
        }

        private void HandleCellItemLoaded()
        {
            // A load that produced no item leaves Target unchanged and registers nothing.
            if (_cellItemReference.LoadedItem != null)
            {
                Target = _cellItemReference.LoadedItem;
                RefreshMeshMergeComponents();
            }
        }
    }
}

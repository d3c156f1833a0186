/*
 * Holds back an item's load completion until the owning cell's decoration node component, if it
 * has one, finishes generating nodes, then refreshes edit-mode materials once the item has loaded.
 */
using Belsavel.Core;
using Belsavel.CellBoard;
using UnityEngine;

namespace Belsavel.Game
{
    public class AppCellItem : CellItem
    {
        protected AppDecorationNodeBehaviour _parentDecorationNodeBehaviour;

        protected override void ItemDidLoad()
        {
            if (_parentDecorationNodeBehaviour != null) 
            {
                _parentDecorationNodeBehaviour.GenerateNodes(() =>
                {
                    // The base completion runs only from this callback, so the item counts as
                    // loaded only after node generation ends.
                    base.ItemDidLoad();
                });
            }
            else
            {
                base.ItemDidLoad();
            }
        }

        public override void SetupWithCell(Cell cell)
        {
            _parentDecorationNodeBehaviour = cell.gameObject.GetComponent<AppDecorationNodeBehaviour>();
            base.SetupWithCell(cell);
        }

        protected override void OnCellItemLoaded()
        {
            base.OnCellItemLoaded();
            var state = _cellMaterialState as AppCellMaterialState;
            if (state != null)
            {
                state.UpdateMaterials();
            }
        }
    }
}

/*
 * Holds the ids that pick out one board cell and resolves them to a Cell on demand.
 * LoadFromMessage copies the four values when the message has cell info and leaves them zero
 * otherwise. GetCell then tries them in a fixed order and caches the first match.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Tutorials
{
    public class TutorialActionCellInfo : ITutorialActionInfo
    {
        private ulong _cellId;
        private int _category;
        private int _subcategory;
        private int _itemId;
    
        private Cell _cachedCell;
        
        public TutorialActionCellInfo()
        {
        }

        public TutorialActionCellInfo(TutorialActionMessage message)
        {
            LoadFromMessage(message);
        }

        public ulong CellId { get { return _cellId; } }
        public int Category { get { return _category; } }
        public int Subcategory { get { return _subcategory; } }
        public int ItemId { get { return _itemId; } }

        public virtual void LoadFromMessage(TutorialActionMessage message)
        {
            if (message.cellInfo == null)
            {
                return;
            }
            
            _itemId = message.cellInfo.itemId;
            _category = message.cellInfo.category;
            _cellId = message.cellInfo.cellId;
            _subcategory = message.cellInfo.subcategory;
        }
        
        public Cell GetCell()
        {
            if (_cachedCell != null)
            {
                return _cachedCell;
            }

            // Lookups run by cell id, then item id, then category and subcategory, skipping any
            // whose values are zero. With cell id 0 and item id 42, only GetCellWithItemId(42)
            // runs; with all zero the result is null.
            if (_cellId > 0)
            {
                _cachedCell = Cell.GetCellWithCellId(_cellId);
            }

            if (_cachedCell == null)
            {
                if(_itemId > 0)
                {
                    _cachedCell = Cell.GetCellWithItemId(_itemId);
                }
            }

            if (_cachedCell == null)
            {
                if (_category > 0 || _subcategory > 0)
                {
                    _cachedCell = Cell.GetCellWithCategory(_category, _subcategory);
                }
            }
            
            // A null result is not cached, so the next call searches again.
            return _cachedCell;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, {3}", _cellId, _itemId, _category, _subcategory );
        }
    }
}

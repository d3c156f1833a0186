/*
 * Wraps a BoardMessage, held as Data by the GameContextModel base, and answers queries about the
 * board's cells, its area and its purchases. The filter factories build predicates, and the
 * GetCellsWithX wrappers pass them to GetCellsFilteredByCondition, which scans Cells in a single
 * pass. ValidBoundingRects and BoundingRect cache the board rectangle and its union with completed
 * expansions. HandleDataUpdated rebuilds the cell lookup and clears both caches whenever new data
 * arrives. SetCellPosition and StoreCell change cell state and then queue a change event with
 * ChangeEventController.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.ChangeEvents;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// TCellMessage is the concrete cell message type that the untyped Cells list and the cell
    /// lookup are cast to.
    /// </summary>
    public abstract class Board<TCellMessage, TSingleton> : GameContextModel<BoardMessage, TSingleton> where TCellMessage : ICellMessage where TSingleton : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// A null value means the union rectangle has not been computed since the last
        /// ClearBoundingRectCache.
        /// </summary>
        private IntRect? _cachedBoundingRect = null;
        /// <summary>
        /// An empty list means the valid rectangles must be rebuilt on the next read of
        /// ValidBoundingRects.
        /// </summary>
        private List<IntRect> _cachedValidBoundingRects = new List<IntRect>();
        
        /// <summary>
        /// Returns Data's own list, so adding or removing entries changes the board data directly;
        /// each entry is cast to TCellMessage where it is read.
        /// </summary>
        public List<object> Cells { get { return Data.cells; } }
        
        public TCellMessage GetCellById(ulong cellId)
        {
            // The lookup uses the dictionary that HandleDataUpdated rebuilds;
            // IsAlreadyPurchasedCell and the mutators treat a null result as "no such cell".
            return (TCellMessage)BoardMessageExtensions.GetCellById(Data, cellId);
        }
        #region Filters
        /// <summary>
        /// Matches a cell whose item is the base item itself or any item that ItemUpgradeManager
        /// maps back to it; for example, if item 205 has base 200, FilterByBaseItemId(200) matches
        /// cells holding 200 or 205.
        /// </summary>
        public static Func<TCellMessage, bool> FilterByBaseItemId(int baseItemId)
        {
            Func<TCellMessage, bool> filter = (TCellMessage cellMessage) =>
            {
                int itemId = cellMessage.BaseCell.itemId;
                return (itemId == baseItemId || Items.ItemUpgradeManager.Instance.BaseItemId(itemId) == baseItemId);
            };
            return filter;
        }
        
        public static Func<TCellMessage, bool> FilterByItemId(int itemId)
        {
            Func<TCellMessage, bool> filter = (TCellMessage cellMessage) =>
            {
                return (cellMessage.BaseCell.itemId == itemId);
            };
            return filter;
        }
        
        /// <summary>
        /// A category or subcategory of zero or less is not checked, so (3, 0) matches every
        /// subcategory of category 3; the item definition is loaded again for each cell tested.
        /// </summary>
        public static Func<TCellMessage, bool> FilterByCategory(int category, int subcategory = 0)
        {
            Func<TCellMessage, bool> filter = (TCellMessage cellMessage) =>
            {
                var boardItem = Items.ItemFactory.LoadById<Items.ICellBoardItem>(cellMessage.BaseCell.itemId);
                if (category > 0 && boardItem.Category != category)
                {
                    return false;
                }
                
                if (subcategory > 0 && boardItem.SubCategory != subcategory)
                {
                    return false;
                }
                
                return true;
            };
            return filter;
        }
        
        public static Func<TCellMessage, bool> FilterByCellId(ulong cellId)
        {
            Func<TCellMessage, bool> filter = (TCellMessage cellMessage) =>
            {
                return (cellMessage.BaseCell.cellId == cellId);
            };
            return filter;
        }
        
        public static Func<TCellMessage, bool> FilterByCraftId(int craftId)
        {
            Func<TCellMessage, bool> filter = (TCellMessage cellMessage) =>
            {
                return (cellMessage.BaseCell.craftId == craftId);
            };
            return filter;
        }
        #endregion
        
        public TCellMessage[] GetCellsWithBaseItemId(int itemId)
        {
            return GetCellsFilteredByCondition(FilterByBaseItemId(itemId));
        }
        
        public TCellMessage[] GetCellsWithItemId(int itemId)
        {
            return GetCellsFilteredByCondition(FilterByItemId(itemId));
        }
        
        public TCellMessage[] GetCellsWithCraftId(int craftId)
        {
            return GetCellsFilteredByCondition(FilterByCraftId(craftId));
        }

        public TCellMessage[] GetCellsWithItemCategory(int category, int subcategory = 0)
        {
            return GetCellsFilteredByCondition(FilterByCategory(category, subcategory));
        }
        
        /// <summary>
        /// The dictionary is rebuilt first so GetCellById reflects the new cells, and the rectangle
        /// caches are cleared so size and expansion changes take effect.
        /// </summary>
        protected override void HandleDataUpdated(BoardMessage data)
        {
            BoardMessageExtensions.ReconstructCellDictionary(Data);
            ClearBoundingRectCache();
        }
        
        /// <summary>
        /// Casts each entry to TCellMessage, so an entry of another type throws
        /// InvalidCastException; returns a new array, empty when nothing matches.
        /// </summary>
        public TCellMessage[] GetCellsFilteredByCondition(Func<TCellMessage, bool> filterCondition)
        {
            List<TCellMessage> filteredCells = new List<TCellMessage>();
            for (int i = 0; i < Cells.Count; i++)
            {
                TCellMessage cellMessage = (TCellMessage)Cells[i];
                if (filterCondition(cellMessage))
                {
                    filteredCells.Add(cellMessage);
                }
            }
            return filteredCells.ToArray();
        }
        
        public Vector3 Position
        {
            get { return BoardMessageExtensions.GetPosition(Data); }
        }
        
        /// <summary>
        /// Element 0 is the board's own rectangle, converted from server coordinates; after it
        /// comes the rectangle of each completed expansion that is found in the shared expansion
        /// list. The completion records are read from the SharedBoard singleton, not from this
        /// instance's Data. The cached list itself is returned, so a caller who changes it changes
        /// the cache.
        /// </summary>
        public List<IntRect> ValidBoundingRects
        {
            get
            {
                // The board rectangle is always added, so after the first read the list is
                // non-empty and is not rebuilt until ClearBoundingRectCache runs.
                if (_cachedValidBoundingRects.IsEmpty())
                {
                    // The board's rectangle is always valid.
                    IntRect validRect = CellBoardExtensions.ServerToClientIntRect(Data.ServerX, Data.ServerZ,
                                                                                  Data.ServerWidth, Data.ServerHeight);
                    _cachedValidBoundingRects.Add(validRect);
                    
                    UserExpansionDictionaryMessage userExpansions = GameContextModel<BoardMessage, SharedBoard>.Instance.UserExpansions;
                    if (userExpansions != null && userExpansions.data != null)
                    {
                        foreach (KeyValuePair<int, UserExpansionMessage> kvp in userExpansions.data)
                        {
                            int expansionId = kvp.Key;
                            var userExpansion = kvp.Value;
                            if (!userExpansion.IsComplete())
                            {
                                continue;
                            }
                            
                            IExpansionMessage expansion = GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance.GetExpansionById(expansionId);
                            // A completed expansion that is missing from the expansion definitions
                            // adds no rectangle.
                            if (expansion == null)
                            {
                                continue;
                            }
                            _cachedValidBoundingRects.Add(expansion.BaseExpansion.GetIntBoundingRect());
                        }
                    }
                }
                
                return _cachedValidBoundingRects;
            }
        }
        
        /// <summary>
        /// Takes the union of all valid rectangles. For example, board (x 0, z 0, w 10, h 10) plus
        /// an expansion at (x 10, z 0, w 5, h 10) gives xMin 0, zMin 0, xMax 15, zMax 10, so the
        /// result is IntRect(0, 0, 15, 10).
        /// </summary>
        public IntRect BoundingRect
        {
            get
            {
                // Only calculate the bouding rectangle if it has not been cached.
                if (!_cachedBoundingRect.HasValue && Data != null)
                {
					if (!ValidBoundingRects.IsEmpty())
	                {
		                int xMin = ValidBoundingRects[0].x;
		                int zMin = ValidBoundingRects[0].y;
		                int xMax = ValidBoundingRects[0].xMax;
		                int zMax = ValidBoundingRects[0].yMax;
		                
		                // Loop through the rest of the rectangles to calculate the bounding.
		                for (int i = 1; i < ValidBoundingRects.Count; i++)
		                {
		                    xMin = Math.Min(xMin, ValidBoundingRects[i].x);
		                    zMin = Math.Min(zMin, ValidBoundingRects[i].y);
		                    xMax = Math.Max(xMax, ValidBoundingRects[i].xMax);
		                    zMax = Math.Max(zMax, ValidBoundingRects[i].yMax);
		                }
		                
		                int width = xMax - xMin;
		                int height = zMax - zMin;
		
		                _cachedBoundingRect = new IntRect(xMin, zMin, width, height);
					}
                }
                
                // When Data is null nothing is cached and the default rectangle is returned; the
                // next read tries again.
                return _cachedBoundingRect ?? default(IntRect);
            }
        }
        
        public Vector2 Center
        {
            get { return BoundingRect.floatRect.center; }
        }
        
        /// <summary>
        /// Must run whenever the board size or the set of completed expansions changes, or both
        /// rectangle properties keep returning stale values.
        /// </summary>
        public void ClearBoundingRectCache()
        {
            _cachedBoundingRect = null;
            _cachedValidBoundingRects.Clear();
        }
        
        public GroundMessage Ground
        {
            get {return Data.ground;}
        }
        
        public WallFeatureMessage Walls
        {
            get {return Data.walls;}
        }
        
        /// <summary>
        /// Returns null only when Data is null; otherwise an empty dictionary is placed on Data if
        /// none is present.
        /// </summary>
        public UserItemDictionaryMessage UserItems 
        {
            get 
            {
                if (Data == null)
                {
                    return null;
                }
                
                if (Data.userItems == null)
                {
                    // Create an empty one, but don't save it back -- server will create it and update us with valid one.
                    Data.userItems = new UserItemDictionaryMessage();
                }
                return Data.userItems;
            }
        }

        /// <summary>
        /// Expects Data to be set; a missing dictionary is replaced with an empty one on Data.
        /// </summary>
        public UserExpansionDictionaryMessage UserExpansions
        {
            get
            {
                if (Data.userExpansions == null)
                {
                    Data.userExpansions = new UserExpansionDictionaryMessage();
                }
                return Data.userExpansions;
            }
        }
        
        public List<int> UserPurchasedItems
        {
            get { return Data.userPurchasedItems; }
        }
        
        public String Description
        {
            get { return String.Format("Board v{0} (w:{1},h:{2})", Data.boardVersion, Data.ServerWidth, Data.ServerHeight); }    
        }

        /// <summary>
        /// Linear search over Data's purchased-item list.
        /// </summary>
        public bool IsAlreadyPurchasedItem(int itemID)
        {
          return UserPurchasedItems.Contains(itemID);
        }
        
        public bool IsAlreadyPurchasedCell(ulong cellId)
        {
          TCellMessage cell = GetCellById(cellId);
          return cell != null;
        }

        /// <summary>
        /// Returns false for an id that is already listed, which keeps the list free of duplicates;
        /// the id is added straight to Data's list.
        /// </summary>
        public bool AddPurchasedItem(int itemID)
        {
          if(IsAlreadyPurchasedItem(itemID))
            return false;
          
          UserPurchasedItems.Add(itemID);
          return true;
        }
        
        public UserExpansionMessage UserExpansion(int expansionId)
        {
            UserExpansionMessage userExpansion = null;
			// Leaves userExpansion null when no record exists for this id.
			UserExpansions.data.TryGetValue(expansionId, out userExpansion);
			return userExpansion;
        }

        public void AddUserExpansion(UserExpansionMessage expansion)
        {
            // Dictionary.Add throws ArgumentException when a record with this expansionId already
            // exists.
            UserExpansions.data.Add(expansion.expansionId, expansion);
        }
        
        /// <summary>
        /// Returns false for an unknown cell, and also when nothing changed. Unity's == on Vector3
        /// and Quaternion is approximate, so a very small move counts as no change and queues no
        /// event.
        /// </summary>
        public bool SetCellPosition(ulong cellId, Vector3 position, Quaternion rotation)
        {
            TCellMessage cell = GetCellById(cellId);
            if (cell == null)
            {
                return false;
            }
            
            if (position == cell.BaseCell.GetPosition() &&
                rotation == cell.BaseCell.GetRotation())
            {
                return false;
            }
            
            cell.BaseCell.SetPosition(position);
            cell.BaseCell.SetRotation(rotation);
            
            MoveCellChangeEventMessage changeEvent = MoveCellChangeEventMessageExtensions.MakeWithMessage(cell.BaseCell);
            ChangeEventController.Instance.AddChangeEvent(changeEvent);

            return true;
        }

        /// <summary>
        /// Virtual so derived boards can add their own bookkeeping around the change to Data.
        /// </summary>
        public virtual void AddCell(TCellMessage cellMessage)
        {
            BoardMessageExtensions.AddCell(Data, cellMessage);
        }
        
        public virtual void RemoveCell(ulong cellId)
        {
            BoardMessageExtensions.RemoveCell(Data, cellId);
        }
        
        /// <summary>
        /// A cell can be stored only if it exists, its item is storable and storage has at least
        /// one free slot for that item.
        /// </summary>
        public bool CanStoreCell(ulong cellId)
        {
            TCellMessage cell = GetCellById(cellId);
            if (cell == null)
            {
                return false;
            }
            
            Items.ICellBoardItem boardItem = Items.ItemFactory.LoadById<Items.ICellBoardItem>(cell.BaseCell.itemId);
            if (!boardItem.IsStorable)
            {
                return false;
            }
            
            if (BoardStorageManager.Instance.GetAvailableSpaceForItem(cell.BaseCell.itemId) <= 0)
            {
                return false;
            }
            
            return true;
        }
        
        public bool StoreCell(ulong cellId)
        {
            if (!CanStoreCell(cellId))
            {
                return false;
            }
            
            TCellMessage cell = GetCellById(cellId);
            // Stores one unit of the item. When storage refuses it, no event is queued and false
            // is returned.
            if (!BoardStorageManager.Instance.StoreBoardItem(cell.BaseCell.itemId, 1, true, false))
            {
                return false;
            }
            
            // The event carries only the cell id; this method does not remove the cell from Data.
            StoreCellChangeEventMessage changeEvent = new StoreCellChangeEventMessage(cell.BaseCell.cellId);
            ChangeEventController.Instance.AddChangeEvent(changeEvent);
            
            return true;
        }
        
        /// <summary>
        /// Always returns 1.
        /// </summary>
        public int BoardId { get { return 1; } }
    }
}

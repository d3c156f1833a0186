/*
 * Abstract grid of tile slots. Slot creation, tile creation and move checks are handed to the
 * factories and strategies passed to Initialize. The Slots property builds the grid lazily, asking
 * SlotFactory for each cell and then linking neighbours. Only rows from topVisibleRow up to
 * FirstNonInteractableRow are interactable; row, column and diagonal queries, move checks,
 * neighbour links and the enumerators are all limited to that band. Initialize must run before the
 * first slot access, and the world offset it sets is static and shared by every board.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core.Protobuf;
using Belsavel.Levels;
using UnityEngine;

namespace Belsavel.Puzzle 
{
	public abstract class PuzzleBoard : MonoBehaviour, IPuzzleBoard {
		// tiles on the board are placed in world space from their grid position,
		// offset by the worldoffset
		// move the worldoffset x and y to move
		// the render location of the tiles
		protected static Vector2 _worldOffset = Vector2.zero;

		/// <summary>
		/// A window of MaxBoardHeight rows copied from Slots starting at topVisibleRow, refilled
		/// each time an enumerator is created.
		/// </summary>
		private ITileSlot[,] _visibleTileSlots;

		[SerializeField] private int _width;
		[SerializeField] private int _height;
		/// <summary>
		/// Number of rows that can be interactable at once; a serialized value of zero is replaced
		/// by Height in Awake.
		/// </summary>
		[SerializeField] private int _maxBoardHeight;

		/// <summary>
		/// First row of the interactable band. Neighbour links depend on it, so UpdateSlotNeighbors
		/// must run after it changes.
		/// </summary>
		public int topVisibleRow = 0;

		protected ITileSlot[,] _slots;

		public abstract void SetupForLevel(ILevelDataMessage levelData);

		#region IPuzzleBoard properties
		public int Width { get { return _width; } set { _width = value; } }
		public int Height { get { return _height; } set { _height = value; } }
		public int MaxBoardHeight { get { return _maxBoardHeight; } set { _maxBoardHeight = value; } }

		public IBoardInitializer BoardInitializer { get; set; }
		public ITilePicker TilePicker { get; set; }
		public IMatchFinder MatchFinder { get; set; }
		public ITileSlotFactory SlotFactory { get; set; }
		public ITileFactory TileFactory { get; set; }
		
		private IMoveValidator MoveValidator { get; set; }
		
		/// <summary>
		/// Exclusive upper bound of the band; for example, topVisibleRow 3 and MaxBoardHeight 9
		/// make rows 3 to 11 interactable.
		/// </summary>
		public int FirstNonInteractableRow { get { return topVisibleRow + MaxBoardHeight; } }

		protected ITileSlot[,] Slots {
			get {
				// The grid is rebuilt when it is missing or when Height has changed. A change of
				// Width alone does not trigger a rebuild. Rebuilding needs SlotFactory to be set.
				if(_slots == null || _slots.GetLength(1) != Height) {
					_slots = new ITileSlot[Width, Height];
					for(int x = 0; x < Width; x++) {
						for(int y = 0; y < Height; y++) {
							_slots[x,y] = SlotFactory.MakeTileSlot(WorldPositionFromGamePosition(x, y), x, y);
						}
					}

					// _slots is assigned before this call, so SlotsInitialized is already true and
					// the links get built.
					UpdateSlotNeighbors();
				}

				return _slots;
			}
		}

		public bool SlotsInitialized { get { return _slots != null; } }

		#endregion

		private void Awake() {
			if (MaxBoardHeight == 0) {
				MaxBoardHeight = Height;
			}

			// Sized once from the serialized Width and MaxBoardHeight, so later changes to these
			// properties do not resize it.
			_visibleTileSlots = new ITileSlot[Width, MaxBoardHeight];
		}

		public void Initialize(
			IBoardInitializer boardInitializer_,
			ITilePicker tilePicker_,
			IMatchFinder matchFinder_,
			IMoveValidator moveValidator_,
			ITileSlotFactory slotFactory_,
			ITileFactory tileFactory_,
			Vector2 worldOffset_
			)
		{
			BoardInitializer = boardInitializer_;
			TilePicker = tilePicker_;
			MatchFinder = matchFinder_;
			MoveValidator = moveValidator_;
			SlotFactory = slotFactory_;
			TileFactory = tileFactory_;
			// Static field: the board initialized last sets the offset for all boards and for the
			// static WorldPositionFromGamePosition.
			PuzzleBoard._worldOffset = worldOffset_;
		}
		
		public T SlotAtPosition<T>(float x, float y) where T: ITileSlot {
			// The int cast truncates toward zero, so -0.5 becomes 0 and counts as in range.
			return SlotAtPosition<T>((int)x, (int)y);
		}
		
		public T SlotAtPosition<T>(int x, int y) where T: ITileSlot {
			if(x < 0 || x >= Width || y < 0 || y >= Height)
				return default(T);
			
			ITileSlot slot = Slots[x, y];
			if(slot == null)
				return default(T);

			// Throws InvalidCastException when the slot is not a T.
			return (T)slot;
		}

		public ITile AddTileAtSlot(int x, int y, ProtobufMessage message) {
			// An out-of-range position passes a null slot on to the factory.
			return AddTileAtSlot(SlotAtPosition<ITileSlot>(x, y), message);
		}

		public ITile AddTileAtSlot(ITileSlot slot, ProtobufMessage message) {
			return TileFactory.MakeTileForSlot(message, slot);
		}

		public ITile AddFallingTile(ITileSlot slot, Vector3 position, ProtobufMessage message) {
			return TileFactory.MakeFallingTileForSlot(message, slot, position, this);
		}

		public Vector3 WorldPositionFromGamePosition(int x, int y)
		{
			return WorldPositionFromGamePosition(x, y, Height, MaxBoardHeight);
		}

		public static Vector3 WorldPositionFromGamePosition(int x, int y, int height, int maxBoardHeight)
		{
			// Game y grows downward while world y grows upward. With a zero offset and
			// maxBoardHeight 9, cell (2, 0) sits at (2, 9) and cell (2, 9) at (2, 0). The height
			// argument is not used.
			return new Vector3(x + _worldOffset.x, maxBoardHeight - y + _worldOffset.y, 0);
		}

		private void SetupVisibleSlots()
		{
			for (int x = 0; x < Width; x++) {
				for (int y = topVisibleRow; y < FirstNonInteractableRow; y++) {
					// Grid row y goes to window row y - topVisibleRow, so window row 0 is always
					// the top interactable row.
					_visibleTileSlots[x, y - topVisibleRow] = Slots[x, y];
				}
			}
		}

		public SlotEnumerator<T> SlotEnumerator<T>() where T : ITileSlot
		{
			SetupVisibleSlots();
			return new SlotEnumerator<T>(_visibleTileSlots);
		}

		public SlotWithTileEnumerator<T> SlotWithTileEnumerator<T>() where T : ITileSlot
		{
			SetupVisibleSlots();
			return new SlotWithTileEnumerator<T>(_visibleTileSlots);
		}

		public bool RowIsInteractable(int row) {
			return row >= topVisibleRow && row < FirstNonInteractableRow;
		}
		
		public List<ITileSlot> SlotsInRow(int row, bool includeEmptyTile = true) {
			List<ITileSlot> slots = new List<ITileSlot>();

			// A row outside the band gives an empty list, not null.
			if (!RowIsInteractable(row)) {
				return slots;	
			}
			
			ITileSlot slot;
			for(int x = 0, y = row; x < Width; x++) {
				slot = SlotAtPosition<ITileSlot>(x, y);
				
				// A null slot ends the scan, so no slots after it in the row are returned.
				if(slot == null)
					break;
				
				if(includeEmptyTile || slot.HasTile()) {
					slots.Add(slot);
				}
			}
			
			return slots;
		}

		public List<ITileSlot> SlotsInDiagonals(int row, int column) {
			List<ITileSlot> slots = new List<ITileSlot>();

			ITileSlot slot;
			// Only the band is scanned, so diagonal slots outside it are left out. The origin slot
			// itself, where both offsets are zero, is included.
			for(int x = 0; x < Width; x++) {
				for(int y = topVisibleRow; y < FirstNonInteractableRow; y++) {
					// A slot is kept when its offset from (row, column) is equal on both axes in
					// either sign; here column is compared with x and row with y.
					if(column - x == row - y || column - x == y - row) {
						slot = SlotAtPosition<ITileSlot>(x, y);
						
						if(slot == null)
							continue;

						slots.Add(slot);
					}
				}
			}

			return slots;
		}
		
		public List<ITileSlot> SlotsInColumn(int column, bool includeEmptyTile = true) {
			List<ITileSlot> slots = new List<ITileSlot>();
			
			ITileSlot slot;
			// A column outside the grid gives an empty list, because the first lookup returns null
			// and breaks out of the loop.
			for(int x = column, y = topVisibleRow; y < FirstNonInteractableRow; y++) {
				slot = SlotAtPosition<ITileSlot>(x, y);
				
				if(slot == null)
					break;
				
				if(includeEmptyTile || slot.HasTile()) {
					slots.Add(slot);
				}
			}
			
			return slots;
		}

		public bool IsValidMove(params ITileSlot[] slots) {
			for (int i = 0; i < slots.Length; i++) {
				// Null entries skip the band check but are still handed to the validator.
				if (slots[i] == null) {
					continue;
				}
				
				if (!RowIsInteractable(slots[i].Y)) {
					return false;
				}
			}

			return MoveValidator.IsValidMove(this, slots);
		}	
		
		public void Clear() {
			if(SlotFactory == null)
				return;

			// Dropping _slots makes the next Slots access rebuild the grid through SlotFactory.
			SlotFactory.Clear();
			_slots = null;
		}

		public void Reset() {
			topVisibleRow = 0;
			// Neighbour links depend on topVisibleRow, so they are rebuilt after it is reset.
			UpdateSlotNeighbors();
		}

		public void UpdateSlotNeighbors() {
			if(!SlotsInitialized) {
				return;
			}

			for(int x = 0; x < Width; x++) {
				for(int y = 0; y < Height; y++) {
					_slots[x,y].Neighbors.Clear();
					// Offsets pair up as left, right, up and down in grid coordinates.
					int[] neighborXOffset = {-1, 1, 0, 0};
					int[] neighborYOffset = {0, 0, -1, 1};

					for (int i = 0; i < neighborXOffset.Length; i++) {
						int neighborX = _slots[x,y].X + neighborXOffset[i];
						int neighborY = _slots[x,y].Y + neighborYOffset[i];
						
						// Only neighbours inside the band are linked, but this loop covers every
						// row. A slot just outside the band therefore still links to the band slot
						// next to it.
						if (neighborX < 0 || neighborY < topVisibleRow || neighborX >= Width || neighborY >= FirstNonInteractableRow) {
							continue;
						}
						
						_slots[x,y].Neighbors.Add(_slots[neighborX, neighborY]);
					}
				}
			}
		}

	}

	/// <summary>
	/// Walks a slot grid column by column, visiting every y for x=0 and then x=1, and casts each
	/// slot to T without a null check.
	/// </summary>
	public class SlotEnumerator<T> : IEnumerator where T: ITileSlot
	{
		ITileSlot[,] _slots;

		private int _xPosition;
		private int _yPosition;
		private int _width;
		private int _height;
		
		public SlotEnumerator(ITileSlot[,] slots) {
			_yPosition = -1;
			_slots = slots;
			_width = slots.GetLength(0);
			_height = slots.GetLength(1);
			Reset();
		}

		object IEnumerator.Current {
			get {
				return Current;
			}
		}
		
		public bool MoveNext() {
			_yPosition++;
			
			// Wraps to the next column; with height 3 the visits go (0,0), (0,1), (0,2), (1,0).
			if(_yPosition == _height) {
				_yPosition = 0;
				_xPosition++;
			}
			
			return _xPosition < _width && _yPosition < _height;
		}

		
		public void Reset() {
			_xPosition = 0;
			_yPosition = -1;
		}
		
		public T Current {
			get {
				return (T)_slots[_xPosition, _yPosition];
			}
		}
	}

	/// <summary>
	/// Same column-by-column order as SlotEnumerator, but skips slots whose HasTile is false.
	/// </summary>
	public class SlotWithTileEnumerator<T> : IEnumerator where T: ITileSlot
	{
		ITileSlot[,] _slots;
		
		private int _xPosition;
		private int _yPosition;
		private int _width;
		private int _height;
		
		public SlotWithTileEnumerator(ITileSlot[,] slots) {
			_yPosition = -1;
			_slots = slots;
			_width = slots.GetLength(0);
			_height = slots.GetLength(1);
			Reset();
		}
		
		object IEnumerator.Current {
			get {
				return Current;
			}
		}
		
		public bool MoveNext() {
			GoToNextIndex();
			
			// HasTile is called on every slot passed over, so the grid must contain no null slots.
			while (CanMoveNext() && !Current.HasTile()) {
				GoToNextIndex();
			}
			
			return CanMoveNext();
		}


		private void GoToNextIndex() {
			_yPosition++;
			
			if(_yPosition == _height) {
				_yPosition = 0;
				_xPosition++;
			}
		}

		private bool CanMoveNext() {
			return _xPosition < _width && _yPosition < _height;
		}



		public void Reset() {
			_xPosition = 0;
			_yPosition = -1;
		}
		
		public T Current {
			get {
				return (T)_slots[_xPosition, _yPosition];
			}
		}
	}
}

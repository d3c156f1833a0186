using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Loot;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Wraps any change event on a board cell so it can act as a loot-drop event. The cell's item,
	/// secondary item and position are read from the board when the event is set, since the cell
	/// may be gone (sold, stored) by the time loot is rolled.
	/// </summary>
	public class CellChangeEvent : IChangeEvent, IItemIdLootConditionChangeEvent, ILootDropChangeEvent, IChangeEventWrapper<ICellChangeEvent>
	{
		#region IChangeEvent

		public ChangeEventMessage ChangeEventMessage
		{
			get
			{
				return _message.ChangeEventMessage;
			}
		}

		/// <summary>
		/// A cell id the board does not hold leaves the item ids at zero and the drop position at
		/// the origin.
		/// </summary>
		public void SetChangeEvent(ICellChangeEvent changeEventMessage)
		{
			_message = changeEventMessage;

			ICellMessage cell = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellById(changeEventMessage.CellChangeEventMessage.cellId);
			if (cell != null)
			{
				_itemId = cell.BaseCell.itemId;
				_secondaryItemId = cell.BaseCell.secondaryItemId;
				_dropPosition = cell.BaseCell.GetPosition();
			}
		}

		#endregion

		#region IProtobufWrapper

		public byte[] Serialize()
		{
			return _message.Serialize();
		}

		public void Deserialize(byte[] message)
		{
			_message.Deserialize(message);
		}

		public string GetSerializationKey()
		{
			return _message.GetSerializationKey();
		}

		#endregion

		#region ILootDropChangeEvent

		/// <summary>
		/// Joins the event version, its time and the cell id, so each event on each cell rolls its
		/// own loot.
		/// </summary>
		public string LootHashPrefix()
		{
			return ChangeEventMessage.version.ToString() + ChangeEventMessage.time.ToString() + _message.CellChangeEventMessage.cellId.ToString();
		}

		public string EventName()
		{
			return _message.GetType().Name;
		}

		public Vector3 DropPosition()
		{
			return _dropPosition;
		}

		#endregion

		#region IItemIdLootConditionChangeEvent

		public int ItemId
		{
			get { return _itemId; }
		}

		public int SecondaryItemId
		{
			get { return _secondaryItemId; }
		}

		#endregion

		private ICellChangeEvent _message;
		private int _itemId;
		private int _secondaryItemId;
		private Vector3 _dropPosition = Vector3.zero;
	}
}

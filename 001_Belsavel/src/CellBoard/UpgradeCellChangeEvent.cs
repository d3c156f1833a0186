using UnityEngine;
using Belsavel.Core.ChangeEvents;
using Belsavel.Loot;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// An upgrade counts for loot as the item the cell becomes, with the item it was as the
	/// secondary item.
	/// </summary>
	public class UpgradeCellChangeEvent : IChangeEvent, IItemIdLootConditionChangeEvent, ILootDropChangeEvent, IChangeEventWrapper<UpgradeCellChangeEventMessage>
	{
		#region IChangeEvent

		public ChangeEventMessage ChangeEventMessage
		{
			get
			{
				return _upgradeCellChangeEventMessage.ChangeEventMessage;
			}
		}

		/// <summary>
		/// Builds the inner CellChangeEvent, which serialization, the loot prefix and the drop
		/// position delegate to.
		/// </summary>
		public void SetChangeEvent(UpgradeCellChangeEventMessage changeEventMessage)
		{
			_upgradeCellChangeEventMessage = changeEventMessage;
			_cellChangeEvent = new CellChangeEvent();
			_cellChangeEvent.SetChangeEvent(changeEventMessage);
		}

		#endregion

		#region IProtobufWrapper

		public byte[] Serialize()
		{
			return _cellChangeEvent.Serialize();
		}

		public void Deserialize(byte[] message)
		{
			_cellChangeEvent.Deserialize(message);
		}

		public string GetSerializationKey()
		{
			return _cellChangeEvent.GetSerializationKey();
		}

		#endregion

		#region ILootDropChangeEvent

		public string LootHashPrefix()
		{
			return _cellChangeEvent.LootHashPrefix();
		}

		public string EventName()
		{
			return _upgradeCellChangeEventMessage.GetType().Name;
		}

		public Vector3 DropPosition()
		{
			return _cellChangeEvent.DropPosition();
		}

		#endregion

		#region IItemIdLootConditionChangeEvent

		public int ItemId
		{
			get { return _upgradeCellChangeEventMessage.newItemId; }
		}

		public int SecondaryItemId
		{
			get { return _cellChangeEvent.ItemId; }
		}

		#endregion

		private UpgradeCellChangeEventMessage _upgradeCellChangeEventMessage;
		private CellChangeEvent _cellChangeEvent;
	}
}

/*
 * Wraps an add-cell message so it can be queued as a change event and feed loot checks.
 * Serialization and the loot hash prefix are forwarded to an inner CellChangeEvent built from the
 * same message. Item id, event name and drop position are read from the message itself.
 * SetChangeEvent must run before any other member, because it stores the message and creates that
 * inner event.
 */
using UnityEngine;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Loot;

namespace Belsavel.CellBoard
{
	public class AddCellChangeEvent : IChangeEvent, IItemIdLootConditionChangeEvent, ILootDropChangeEvent, IChangeEventWrapper<AddCellChangeEventMessage>
	{
		#region IChangeEvent

		public ChangeEventMessage ChangeEventMessage
		{
			get
			{
				return _addCellChangeEventMessage.ChangeEventMessage;
			}
		}

		/// <summary>
		/// ChangeEventFactory calls this by reflection right after creating the wrapper with its
		/// parameterless constructor.
		/// </summary>
		public void SetChangeEvent(AddCellChangeEventMessage changeEventMessage)
		{
			_addCellChangeEventMessage = changeEventMessage;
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

		#region IItemIdLootConditionChangeEvent
		public string LootHashPrefix() 
		{
			return _cellChangeEvent.LootHashPrefix();
		}
		#endregion 

		#region ILootDropChangeEvent
		public string EventName() 
		{
			// Returns the runtime type name of the wrapped message, not the name of this wrapper
			// class.
			return _addCellChangeEventMessage.GetType().Name;
		}

		public Vector3 DropPosition() 
		{
			// The message only carries a ground position, so height is 0; the server x and z are
			// converted to client space by the extension.
			var serverLocation = new Vector3(_addCellChangeEventMessage.targetX, 0, _addCellChangeEventMessage.targetZ);

			return serverLocation.ServerToClientVector();
		}
		#endregion

		#region IItemIdLootConditionChangeEvent
		public int ItemId
		{
			get { return _addCellChangeEventMessage.itemId; }
		}

		public int SecondaryItemId
		{
			// Add-cell events carry one item, so the secondary id is always 0.
			get { return 0; }
		}
		#endregion 
		private AddCellChangeEventMessage _addCellChangeEventMessage;
		private CellChangeEvent _cellChangeEvent;
	}
}

/*
 * Wraps an order-completion change event and hands most behaviour to an inner CellChangeEvent
 * built from the same message: serialization, loot hash prefix, drop position and item ids all
 * come from it. SetChangeEvent has to run before any other member, because it creates that inner
 * event and stores both messages, which the other members dereference. The wrapper adds the
 * discard flag and a completed-order count read from the matching board cell.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game.ChangeEvents;
using Belsavel.Loot;

namespace Belsavel.Game
{
    /// <summary>
    /// OrderManagerCompleteOrderChangeEvent is a wrapper around CellChangeEvent that handles the discard
    /// functionality
    /// </summary>
    public class OrderManagerCompleteOrderChangeEvent : IChangeEvent, ICellChangeEvent, ILootDropChangeEvent, IItemIdLootConditionChangeEvent, IOrdersCompletedLootConditionChangeEvent, IChangeEventWrapper<OrderManagerCompleteOrderChangeEventMessage>
    {
        #region IChangeEvent implementation

        public ChangeEventMessage ChangeEventMessage
        {
            get
            {
                return _message.ChangeEventMessage;
            }
        }

        public CellChangeEventMessage CellChangeEventMessage
        {   
            get
            {
                return _cellChangeEventMessage;   
            }
        }

        #endregion

        #region IChangeEventWrapper implementation
        public void SetChangeEvent(OrderManagerCompleteOrderChangeEventMessage changeEventMessage)
        {
            _message = changeEventMessage;

            _cellChangeEvent = new CellChangeEvent();
            // The inner event receives the whole order-completion message, not only its cell part.
            _cellChangeEvent.SetChangeEvent(changeEventMessage);

            _cellChangeEventMessage = changeEventMessage.CellChangeEventMessage;
        }
        #endregion

        #region ISerializableByteArray implementation
        public byte[] Serialize()
        {
            // Serialize, Deserialize and the serialization key are all delegated to the inner cell
            // event. Deserialize reassigns neither _message nor _cellChangeEventMessage here.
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

        #region ILootDropChangeEvent implementation

        public string LootHashPrefix()
        {
            return _cellChangeEvent.LootHashPrefix();
        }

        public string EventName()
        {
            // Reports the runtime type name of the wrapped message, whereas the other loot members
            // defer to the cell event.
            return _message.GetType().Name;
        }

        public Vector3 DropPosition()
        {
            return _cellChangeEvent.DropPosition();
        }
        #endregion

        #region IItemIdLootConditionChangeEvent implementation
        public int ItemId
        {
            get { return _cellChangeEvent.ItemId; }
        }

        public int SecondaryItemId
        {
            get { return _cellChangeEvent.SecondaryItemId; }
        }

        public int CompletedOrders
        {
            get
            {
                // Discarded orders report -1. Otherwise the value is the cell's stored
                // completedOrders plus one, so this completion is counted: a cell with 3 completed
                // orders yields 4. A cell that is not found also yields -1.
                if (_message.shouldDiscard) { return -1; }

                AppCellMessage cell = GameContextModel<BoardMessage, AppBoard>.Instance.GetCellById(_message.cellId);
                return cell != null ? (cell.completedOrders + 1) : -1;
            }
        }
        #endregion

        public bool ShouldDiscard
        {
            get { return _message.shouldDiscard; }
        }

        private OrderManagerCompleteOrderChangeEventMessage _message;
        private CellChangeEventMessage _cellChangeEventMessage;
        private CellChangeEvent _cellChangeEvent;
    }
}

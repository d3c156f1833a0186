/*
 * Carries one change event that unlocks a slot in a global craft queue, as a protobuf contract
 * that also implements IChangeEvent. The int constructor fills the queue id, slot index and favor
 * cost in tags 2 to 4. The shared ChangeEventMessage in tag 1 comes from its field initializer, so
 * every instance already holds one before any setter runs.
 */
namespace Belsavel
{
  namespace GlobalCraftQueue
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnlockGlobalCraftSlotChangeEventMessage")]
    public partial class UnlockGlobalCraftSlotChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Leaves all three ints at zero, for when the serializer or an object initializer fills the
      /// fields afterwards.
      /// </summary>
      public UnlockGlobalCraftSlotChangeEventMessage()
      {
      }

      public UnlockGlobalCraftSlotChangeEventMessage(int craftQueueId, int slotIndex, int clientFavorCost)
      {
        this.craftQueueId = craftQueueId;
        this.slotIndex = slotIndex;
        this.clientFavorCost = clientFavorCost;
      }

      /// <summary>
      /// Optional tag 1, so a reader that finds no such field keeps this fresh instance. The setter
      /// can still replace it with null.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _craftQueueId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"craftQueueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int craftQueueId
      {
        get { return _craftQueueId; }
        set { _craftQueueId = value; }
      }

      private int _slotIndex = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int slotIndex
      {
        get { return _slotIndex; }
        set { _slotIndex = value; }
      }

      private int _clientFavorCost = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"clientFavorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int clientFavorCost
      {
        get { return _clientFavorCost; }
        set { _clientFavorCost = value; }
      }

    }

  }
}

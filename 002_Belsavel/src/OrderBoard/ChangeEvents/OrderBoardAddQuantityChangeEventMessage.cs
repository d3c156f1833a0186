/*
 * A change event for one order board slot, carrying two int arrays, itemList and countList, beside
 * the shared change event header at tag 1. It derives from ProtobufMessage and implements
 * IChangeEvent, as the other order board events do.
 */
namespace Belsavel
{
  namespace OrderBoard.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderBoardAddQuantityChangeEventMessage")]
    public partial class OrderBoardAddQuantityChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Created along with the event, so a new instance always has a header object; being
      /// optional, it is written only while it is non-null.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _slotId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"slotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int slotId
      {
        get { return _slotId; }
        set { _slotId = value; }
      }

      /// <summary>
      /// Repeated ints at tag 3; null or empty writes nothing, and a reader then gets null back.
      /// </summary>
      private int[] _itemList = null;
      [global::ProtoBuf.ProtoMember(3, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] itemList
      {
        get { return _itemList; }
        set { _itemList = value; }
      }

      /// <summary>
      /// Sent independently of itemList; nothing in this class keeps the two arrays the same
      /// length, so code that pairs them by index has to check.
      /// </summary>
      private int[] _countList = null;
      [global::ProtoBuf.ProtoMember(4, Name=@"countList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] countList
      {
        get { return _countList; }
        set { _countList = value; }
      }

    }

  }
}

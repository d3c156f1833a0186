/*
 * Wraps the order board's slots as one repeated SingleOrderSlotMessage field.
 */
namespace Belsavel
{
  namespace OrderBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderSlotListMessage")]
    public partial class OrderSlotListMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null until assigned; an empty array writes nothing, so a reader gets null back.
      /// </summary>
      private global::Belsavel.OrderBoard.SingleOrderSlotMessage[] _slots = null;
      [global::ProtoBuf.ProtoMember(1, Name=@"slots", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.OrderBoard.SingleOrderSlotMessage[] slots
      {
        get { return _slots; }
        set { _slots = value; }
      }

    }

  }
}

/*
 * Wraps a single BuyItemChangeEventMessage under tag 1. It does not implement IChangeEvent and
 * adds no fields of its own.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyAndStoreItemChangeEventMessage")]
    public partial class BuyAndStoreItemChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Starts null, unlike the headers in the other events, so readers must expect no inner
      /// message when none was set or sent.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage _BuyItemChangeEventMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"BuyItemChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage BuyItemChangeEventMessage
      {
        get { return _BuyItemChangeEventMessage; }
        set { _BuyItemChangeEventMessage = value; }
      }

    }

  }
}

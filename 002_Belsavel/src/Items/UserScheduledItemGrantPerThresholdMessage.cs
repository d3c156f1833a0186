/*
 * Wraps a repeated list of ItemQuantityMessage entries. UserScheduledItemGrantsPerScheduleMessage
 * stores one of these per int key, and UserScheduledItemGrantsMessage stores those per string key.
 * The list starts empty, so an empty grant writes nothing.
 */
namespace Belsavel
{
  namespace Items
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserScheduledItemGrantPerThresholdMessage")]
    public partial class UserScheduledItemGrantPerThresholdMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> _itemQuantities = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>();
      [global::ProtoBuf.ProtoMember(1, Name=@"itemQuantities", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> itemQuantities
      {
        get { return _itemQuantities; }
        set { _itemQuantities = value; }
      }

    }

  }
}

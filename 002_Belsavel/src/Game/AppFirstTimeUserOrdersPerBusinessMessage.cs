/*
 * Groups a list of AppFirstTimeUserOrderMessage entries under protobuf-net tag 1; the list starts
 * empty, decoded orders are appended in the order they are read, and _orders is the only accessor,
 * so a null assigned through it is returned as is.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppFirstTimeUserOrdersPerBusinessMessage")]
    public partial class AppFirstTimeUserOrdersPerBusinessMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::System.Collections.Generic.List<global::Belsavel.Game.AppFirstTimeUserOrderMessage> __orders = new global::System.Collections.Generic.List<global::Belsavel.Game.AppFirstTimeUserOrderMessage>();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orders", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Game.AppFirstTimeUserOrderMessage> _orders
      {
        get { return __orders; }
        set { __orders = value; }
      }

    }

  }
}

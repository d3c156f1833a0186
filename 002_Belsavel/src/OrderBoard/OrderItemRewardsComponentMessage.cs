/*
 * A component holding an order's item rewards as a repeated ItemQuantityMessage field.
 */
namespace Belsavel
{
  namespace OrderBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderItemRewardsComponentMessage")]
    public partial class OrderItemRewardsComponentMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null until set; an empty array writes nothing, so a reader gets null back.
      /// </summary>
      private global::Belsavel.Items.ItemQuantityMessage[] _itemRewards = null;
      [global::ProtoBuf.ProtoMember(1, Name=@"itemRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.ItemQuantityMessage[] itemRewards
      {
        get { return _itemRewards; }
        set { _itemRewards = value; }
      }

    }

  }
}
